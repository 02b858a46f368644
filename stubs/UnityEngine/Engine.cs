/*
 * Stand-in for the engine's player loop and its static services: Application, Time, Screen,
 * Input, Debug and PlayerPrefs. Engine is the host's side: it boots a level, takes the pointer,
 * keys and typed characters, and runs one frame at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static int Width = 480;
		public static int Height = 800;
		public static float FrameTime = 1 / 30f;
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		/// <summary>The host builds level n into the emptied scene.</summary>
		public static Action<int> LevelBuilder;
		public static bool QuitRequested;
		public static string PrefsFile = "playerprefs.txt";
		/// <summary>Pointer in GUI points, (0,0) at the top left, and whether it is pressed.</summary>
		public static Vector2 Pointer;
		public static bool PointerHeld;
		/// <summary>A key and a typed character for the next frame only.</summary>
		public static KeyCode Key;
		public static char Typed;

		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Action> later = new List<Action> ();
		static int pendingLevel = -1;
		static bool wasHeld;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>Empties the scene and builds level n, as a new run of the player.</summary>
		public static void Boot (int level)
		{
			later.Clear ();
			PlayerPrefs.Load ();
			Time.time = 0;
			Pointer = new Vector2 (Width / 2, Height / 2);
			PointerHeld = wasHeld = QuitRequested = false;
			Load (level);
		}

		/// <summary>Takes a made object out of the scene so it serves as a prefab.</summary>
		public static void Prefab (GameObject go) => go.Leave (false);

		/// <summary>Calls for a later frame, never inside the caller.</summary>
		internal static void Later (Action action) => later.Add (action);

		internal static void RequestLevel (int level) => pendingLevel = level;

		static void Load (int level)
		{
			foreach (GameObject go in scene.ToList ())
				go.Leave (true);
			coroutines.Clear ();
			Physics.contacts.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = level;
			LevelBuilder (level);
		}

		/// <summary>One frame: input, callbacks, Start, physics, Update, coroutines, OnGUI, then a level load.</summary>
		public static void Frame ()
		{
			Time.time += FrameTime;
			Input.Next (PointerHeld && !wasHeld, !PointerHeld && wasHeld);
			wasHeld = PointerHeld;
			foreach (Action a in later.ToList ()) {
				later.Remove (a);
				a ();
			}
			for (List<Component> fresh; (fresh = Live ().Where (c => !c.started).ToList ()).Count > 0;)
				foreach (Component c in fresh) {
					c.started = true;
					Send (c, "Start");
				}
			Physics.Step (FrameTime);
			foreach (Component c in Live ().Where (c => c.started))
				Send (c, "Update");
			foreach (Coroutine co in coroutines.ToList ())
				if (co.owner && co.resumeAt <= Time.time + 1e-4f && !co.Step ())
					coroutines.Remove (co);
			GUI.BeginFrame ();
			foreach (Component c in Live ()) {
				GUI.color = Color.white;
				GUI.skin = null;
				Send (c, "OnGUI");
			}
			Key = KeyCode.None;
			Typed = '\0';
			if (pendingLevel >= 0)
				Load (pendingLevel);
			PlayerPrefs.Save ();
		}

		static List<Component> Live () => scene.ToList ().SelectMany (g => g.components).Where (c => c && !(c is Behaviour b && !b.enabled)).ToList ();

		/// <summary>Calls a script's method by name, as the engine's messages do; a script's exception is logged and the frame goes on.</summary>
		internal static void Send (Component c, string message, params object[] args)
		{
			if (!c)
				return;
			var key = (c.GetType (), message);
			if (!messages.TryGetValue (key, out MethodInfo m))
				messages[key] = m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters ().Length != args.Length)
				return;
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android,
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform => Engine.Platform;

		/// <summary>The level is built once the current frame has ended.</summary>
		public static void LoadLevel (int index) => Engine.RequestLevel (index);

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Engine.QuitRequested = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => Engine.FrameTime;
	}

	public static class Screen
	{
		public static int width => Engine.Width;
		public static int height => Engine.Height;
	}

	public enum KeyCode
	{
		None,
		Backspace,
		Return,
		K,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Mouse positions have their origin at the bottom left; on a touch platform the pointer is the first touch.</summary>
	public static class Input
	{
		static bool down, up;
		static Touch touch;
		static Vector2 last;

		internal static void Next (bool pressed, bool released)
		{
			down = pressed;
			up = released;
			var p = mousePosition;
			touch = new Touch { position = p, phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : p.x == last.x && p.y == last.y ? TouchPhase.Stationary : TouchPhase.Moved };
			last = p;
		}

		public static Vector3 mousePosition => new Vector3 (Engine.Pointer.x, Engine.Height - Engine.Pointer.y, 0);
		public static bool GetMouseButtonDown (int button) => button == 0 && down;
		public static bool GetMouseButtonUp (int button) => button == 0 && up;
		public static bool GetKeyDown (KeyCode key) => key != KeyCode.None && key == Engine.Key;

		static bool touching => Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
		public static int touchCount => touching && (Engine.PointerHeld || up) ? 1 : 0;

		public static Touch GetTouch (int index)
		{
			if (index >= touchCount)
				throw new ArgumentException ("Index out of bounds.");
			return touch;
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>Values by key, kept in a plain text file (Engine.PrefsFile) of lines "key TAB type TAB value".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static bool dirty;

		internal static void Load ()
		{
			values.Clear ();
			if (File.Exists (Engine.PrefsFile))
				foreach (string line in File.ReadAllLines (Engine.PrefsFile)) {
					string[] p = line.Split ('\t');
					if (p.Length == 3)
						values[p[0]] = p[1] == "int" ? int.Parse (p[2], CultureInfo.InvariantCulture) : p[1] == "float" ? float.Parse (p[2], CultureInfo.InvariantCulture) : (object)p[2].Replace ("\\n", "\n");
				}
			dirty = false;
		}

		internal static void Save ()
		{
			if (!dirty)
				return;
			File.WriteAllLines (Engine.PrefsFile, values.Select (kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + (kv.Value is float f ? f.ToString ("R", CultureInfo.InvariantCulture) : kv.Value.ToString ().Replace ("\n", "\\n"))));
			dirty = false;
		}

		static void Set (string key, object value)
		{
			values[key] = value;
			dirty = true;
		}

		static T Get<T> (string key, T missing) => values.TryGetValue (key, out object v) && v is T t ? t : missing;

		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetString (string key, string value) => Set (key, value);
		public static int GetInt (string key) => Get (key, 0);
		public static float GetFloat (string key) => Get (key, 0f);
		public static string GetString (string key) => Get (key, "");

		public static void DeleteAll ()
		{
			values.Clear ();
			dirty = true;
		}
	}
}
