/*
 * Stand-in for the engine's scene objects: Object, GameObject, Component, Transform, Behaviour
 * and MonoBehaviour. A GameObject joins the running scene when made; Instantiate deep-copies a
 * hierarchy and points references inside it at the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>A destroyed object counts as false, as in the engine.</summary>
		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object> ();
			GameObject copy = root.Copy (null, map);
			copy.name = root.name + "(Clone)";
			foreach (object made in map.Values)
				if (made is Component c && !(c is Transform))
					c.Relink (map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Enter ();
			return (Object)map[original];
		}

		internal Object Shallow () => (Object)MemberwiseClone ();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
			inScene = true;
		}

		GameObject ()
		{
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Renderer renderer => GetComponent<Renderer> ();
		public Camera camera => GetComponent<Camera> ();

		/// <summary>Public array and GUIStyle fields of a script start filled, as the engine's serializer leaves them.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			if (c is MonoBehaviour)
				foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue (c) == null && f.FieldType.IsArray)
						f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
					else if (f.GetValue (c) == null && f.FieldType == typeof(GUIStyle))
						f.SetValue (c, new GUIStyle ());
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component => (T)GetComponent (typeof(T));

		public Component GetComponent (Type type) => components.Find (type.IsInstanceOfType);

		public Component GetComponent (string type) => components.Find (c => c.GetType ().Name == type);

		public Component GetComponentInChildren (Type type)
		{
			Component found = GetComponent (type);
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren (type);
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.scene.FindAll (g => g.tag == tag && g.inScene).ToArray ();

		/// <summary>Copies this object, its components and its children; map pairs each original with its copy.</summary>
		internal GameObject Copy (Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject { name = name, tag = tag };
			map[this] = copy;
			foreach (Component c in components) {
				Component made = c is Transform t ? new Transform { localPosition = t.localPosition, localRotation = t.localRotation } : (Component)c.Shallow ();
				made.gameObject = copy;
				made.started = false;
				copy.components.Add (made);
				map[c] = made;
			}
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform, map);
			return copy;
		}

		/// <summary>Puts this object and its children into the running scene.</summary>
		internal void Enter ()
		{
			if (!Engine.scene.Contains (this))
				Engine.scene.Add (this);
			inScene = true;
			foreach (Transform child in transform.children)
				child.gameObject.Enter ();
		}

		/// <summary>Takes this object and its children out of the scene.</summary>
		internal void Leave (bool destroy)
		{
			Engine.scene.Remove (this);
			inScene = false;
			destroyed = destroy;
			foreach (Component c in components)
				c.destroyed = destroy;
			foreach (Transform child in transform.children)
				child.gameObject.Leave (destroy);
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.GetComponent<AudioSource> ();
		public string tag => gameObject.tag;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent (Type type) => gameObject.GetComponent (type);
		public Component GetComponentInChildren (Type type) => gameObject.GetComponentInChildren (type);

		/// <summary>Points fields that name a part of the copied hierarchy at its copy; arrays are copied.</summary>
		internal void Relink (Dictionary<object, object> map)
		{
			for (Type t = GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (this);
					if (v is Array a) {
						a = (Array)a.Clone ();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue (i) is object e && map.TryGetValue (e, out object m))
								a.SetValue (m, i);
						f.SetValue (this, a);
					} else if (v != null && map.TryGetValue (v, out object mapped))
						f.SetValue (this, mapped);
				}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the local position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		/// <summary>Turns about the object's own axes, in degrees.</summary>
		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) => Debug.Log (message);

		/// <summary>Runs to the first yield now; the engine resumes it on later frames.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			if (co.Step ())
				Engine.coroutines.Add (co);
			return co;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		/// <summary>Advances to the next yield; false once the routine ends.</summary>
		internal bool Step ()
		{
			if (!routine.MoveNext ())
				return false;
			resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
