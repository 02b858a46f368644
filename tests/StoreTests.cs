/*
 * The store: buying the full version, restoring, and the purchase rule with its callbacks. The billing stand-in is made paid by Play.Paid, from the tests alone.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StoreTests
{
	const string Item = Play.Item;

	/// <summary>
	/// Uses reflection to read the private static callback field of that name and calls it with the
	/// store item, standing in for an answer from the store.
	/// </summary>
	static void Raise (string callback) => ((Delegate)typeof(Unibiller).GetField (callback, BindingFlags.NonPublic | BindingFlags.Static).GetValue (null)).DynamicInvoke (Unibiller.GetPurchasableItemById (Item));

	static menu Menu => Play.Find<menu> ("GameController");

	[Fact]
	public void BuyingFailsOnALaterFrameShowsUnavailableThenFreesTheButtons ()
	{
		using var p = new Play ();
		// With the lite version, the preset button at 350 330 leads to the buy panel.
		p.Do ("click 350 330", "wait 2", "click 235 470", "wait 2");
		Assert.Contains ("Label 100 200 280 120 \"Buy\\nFull Version\"", p.Screen ());
		// Opens and closes the buy panel, once from the preset path and once from settings at 130
		// 707, checking that it closes each time.
		p.Do ("click 95 455", "wait 1", "click 95 720", "wait 1", "click 130 707", "wait 2.5", "click 235 470", "wait 1", "click 95 455", "wait 1");
		Assert.False (Menu.isScrollMenu[1]);
		p.Do ("click 235 470", "wait 2");
		Assert.Contains ("Button 30 390 130 130 \"\\uF00D \"", p.Screen ());
		// The buy click alone logs no failure and opens panel 3; the failure only arrives on a
		// following frame.
		string log = p.Do ("click 385 455");
		Assert.DoesNotContain ("Purchase failed", log);
		Assert.True (Menu.isScrollMenu[3]);
		Assert.Contains ("Purchase failed: " + Item, p.Do ("wait 0.04"));
		p.Do ("wait 1");
		Assert.Contains (p.Screen (), l => l.Contains ("\"Purchase unavailable at this time\\n\\nPlease try later\""));
		// The buttons stay locked while the unavailable message shows, and they are freed once it
		// has closed.
		Assert.True (Play.Field<bool> (Menu, "lockBtn"));
		p.Do ("wait 2.2");
		Assert.False (Menu.isScrollMenu[4]);
		Assert.False (Play.Field<bool> (Menu, "lockBtn"));
		p.Do ("click 235 470", "wait 1", "click 95 455", "wait 1");
		Assert.False (Menu.isScrollMenu[1]);
		Assert.True (control.isLiteVer);
		Assert.Contains (p.Screen (), l => l.Contains ("RGBbtns5 colour 0 0 1 1"));
	}

	[Fact]
	public void RestoreAsksTheStoreChecksAgainAndFadesToTheMenu ()
	{
		using var p = new Play ();
		// From settings, 385 720 opens the restore panel, and 95 455 closes it again.
		p.Do ("click 130 707", "wait 2.5", "click 385 720", "wait 1");
		Assert.Contains (p.Screen (), l => l.Contains ("\"Restore\\ntransactions\""));
		p.Do ("click 95 455", "wait 1");
		Assert.False (Menu.isScrollMenu[5]);
		p.Do ("click 385 720", "wait 1");
		string log = p.Do ("click 385 455");
		// The restore click logs a line reading just 0, and "restored" only shows a frame later.
		Assert.Contains ("0", log.Split ('\n'));
		Assert.DoesNotContain ("Transactions restored.", log);
		Assert.Contains ("Transactions restored.", p.Do ("wait 0.04"));
		p.Do ("wait 2");
		Assert.True (control.isLiteVer);
		Assert.Equal (mainMenuStates.menu, Menu.curState);
	}

	[Fact]
	public void ExactlyOneCompletedPurchaseMeansTheFullVersion ()
	{
		using var p = new Play ();
		p.Do ("wait 0.1");
		var settings = Play.Find<control> ("GameController");
		// Only a count of exactly one unlocks; before each check the flag is set to the wrong
		// value, so each method has to set it itself.
		foreach (var (count, lite) in new[] { (0, true), (1, false), (2, true) }) {
			Play.Paid (count);
			settings.CheckPurchasedFull ();
			Assert.Equal (lite, control.isLiteVer);
			control.isLiteVer = !lite;
			Menu.CheckFullVersion ();
			Assert.Equal (lite, control.isLiteVer);
			control.isLiteVer = !lite;
			Menu.CheckPurchases ();
			Assert.Equal (lite, control.isLiteVer);
		}
	}

	[Fact]
	public void ACompletedPurchaseUnlocksAndFadesToTheMenu ()
	{
		using var p = new Play ();
		p.Do ("click 130 707", "wait 2.5", "click 235 470", "wait 1", "click 385 455");
		// With a count of one, the completion callback unlocks the full version at once and resets
		// the menu's select state to 0.
		Play.Paid (1);
		Raise ("onPurchaseComplete");
		Assert.False (control.isLiteVer);
		Assert.Equal (0, Menu.selectMenuState);
		p.Do ("wait 2");
		Assert.Equal (mainMenuStates.menu, Menu.curState);
		OpensThePresetList (p);

		// The store keeps the purchase for the next launch.
		using var later = new Play (prefs: p.Prefs);
		Play.Paid (1);
		// On the later launch the startup log already shows the full version.
		Assert.Contains ("is light version: False", later.Do ("wait 0.1"));
		OpensThePresetList (later);
	}

	/// <summary>
	/// With the full version, the preset button opens the preset list in selectPrefab mode, with
	/// panel 2 closed.
	/// </summary>
	static void OpensThePresetList (Play p)
	{
		p.Do ("click 350 330", "wait 2");
		Assert.False (control.isLiteVer);
		Assert.False (Menu.isScrollMenu[2]);
		Assert.Equal ((mainMenuStates.diceSelect, diceRollTypes.selectPrefab), (Menu.curState, control.roleType));
	}

	[Fact]
	public void ACancelClosesThePanelsAndFreesTheButtonsAtOnce ()
	{
		using var p = new Play ();
		p.Do ("click 130 707", "wait 2.5", "click 235 470", "wait 1", "click 385 455");
		// The buy click locks the buttons; the cancel callback frees them and closes panels 1 and
		// 3 on the same call, and the program stays on the lite version.
		Assert.True (Play.Field<bool> (Menu, "lockBtn"));
		Raise ("onPurchaseCancelled");
		Assert.False (Play.Field<bool> (Menu, "lockBtn"));
		Assert.False (Menu.isScrollMenu[1] || Menu.isScrollMenu[3]);
		Assert.True (control.isLiteVer);
	}
}
