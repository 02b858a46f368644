/*
 * Stand-in for the engine's script runtime helpers that the scripts call:
 * UnityScript.Lang.Extensions.get_length and UnityBuiltins.parseInt.
 */
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		/// <summary>The number of elements in an array.</summary>
		public static int get_length (Array a) => a.Length;
	}
}

public static class UnityBuiltins
{
	/// <summary>The whole number that the text spells.</summary>
	public static int parseInt (string value) => int.Parse (value, System.Globalization.CultureInfo.InvariantCulture);
}
