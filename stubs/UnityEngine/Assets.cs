/*
 * Stand-in for the engine's assets and the components that show or play them: Texture,
 * Texture2D, Font, Material, AudioClip, AudioSource, Renderer and Camera. Nothing is rendered:
 * a camera only maps screen and viewport points into the world, and a sound prints a line.
 */
using System;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public void Play () => Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "sound {0} volume {1:0.##} pitch {2:0.##}", clip ? clip.name : "none", volume, pitch));
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[0];

		/// <summary>A read hands out a copy of the slots; only assigning an array changes what it draws with.</summary>
		public Material[] materials { get => (Material[])slots.Clone (); set => slots = value; }
	}

	/// <summary>A perspective camera looking along its own z axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first camera in the scene whose object is tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera"))
					if (go.camera != null)
						return go.camera;
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint (Vector3 p)
		{
			float h = (float)Math.Tan (fieldOfView * Math.PI / 360) * p.z, w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3 ((p.x - 0.5f) * 2 * w, (p.y - 0.5f) * 2 * h, p.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) => ViewportToWorldPoint (new Vector3 (p.x / Screen.width, p.y / Screen.height, p.z));

		public void Render ()
		{
		}
	}
}
