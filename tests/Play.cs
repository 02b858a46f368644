/*
 * Test helper: one fresh game of the example per test, with its own settings file, the
 * statics of the scripts, stand-ins and host set back to their first values, and what the
 * program prints captured. Tests run one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;
	public readonly string Prefs;
	public Game Game;
	public bool Ended;

	/// <summary>Every static field of the scripts, stand-ins and host, with its first value.</summary>
	static readonly (FieldInfo field, object value)[] first = new[] { typeof(Engine), typeof(menu), typeof(Game) }
		.SelectMany (a => a.Assembly.GetTypes ()).Where (t => !t.IsGenericTypeDefinition)
		.SelectMany (t => {
			RuntimeHelpers.RunClassConstructor (t.TypeHandle);
			return t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral);
		}).Select (f => (f, f.GetValue (null))).ToArray ();

	public Play (bool touch = false, string prefs = null)
	{
		foreach (var (field, value) in first)
			if (field.IsInitOnly)
				(value as IDictionary)?.Clear ();
			else
				field.SetValue (null, value);
		Prefs = prefs ?? Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");
		Engine.PrefsFile = Prefs;
		Engine.Platform = touch ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Console.SetOut (output);
		Game = new Game ();
	}

	/// <summary>Runs the commands; returns what they printed.</summary>
	public string Do (params string[] commands)
	{
		int start = output.ToString ().Length;
		foreach (string c in commands)
			Ended |= !Game.Command (c);
		return output.ToString ().Substring (start);
	}

	public string[] Screen () => Do ("screen").Split ('\n', StringSplitOptions.RemoveEmptyEntries);

	/// <summary>The component of type T on the first object with the tag.</summary>
	public static T Find<T> (string tag) where T : Component => (T)GameObject.FindGameObjectsWithTag (tag)[0].GetComponent (typeof(T));

	/// <summary>Makes the billing stand-in report the full version bought that many times, through its private state.</summary>
	public static void Paid (int count) => ((Dictionary<string, int>)typeof(Unibiller).GetField ("purchases", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null))[Item] = count;

	public const string Item = "com.CyteZo.aDiceRollerInMyPocket.unlockFull";

	public static T Field<T> (object o, string name) => (T)o.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (o);

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (Prefs);
	}
}
