/*
 * Stand-in for the billing plug-in. No store is reachable, so it answers unpaid: no purchase
 * completes, a purchase fails and a restore restores nothing, each reported on a later frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UnibillState
{
	StoreUnavailable,
}

public class PurchasableItem
{
	public string Id { get; internal set; }
	public string name => Id;
}

public static class Unibiller
{
	static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem> ();
	/// <summary>Completed purchases by item id; none completes here.</summary>
	static readonly Dictionary<string, int> purchases = new Dictionary<string, int> ();

	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;

	public static void Initialise () => onBillerReady?.Invoke (UnibillState.StoreUnavailable);

	public static PurchasableItem GetPurchasableItemById (string id)
	{
		if (!items.TryGetValue (id, out PurchasableItem item))
			items[id] = item = new PurchasableItem { Id = id };
		return item;
	}

	public static int GetPurchaseCount (PurchasableItem item) => purchases.TryGetValue (item.Id, out int n) ? n : 0;

	public static void initiatePurchase (PurchasableItem item) => Engine.Later (() => onPurchaseFailed?.Invoke (item));

	public static void restoreTransactions () => Engine.Later (() => onTransactionsRestored?.Invoke (false));
}
