/*
 * Builds level 0 (the menu) and level 1 (the roll) as the engine's scene files would: the
 * objects, their components and the values set on them. Art and sounds are blank placeholders
 * named after their fields; assets are made once and carry over between levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
	static readonly string[] numbered = { "d4", "d6", "d8", "d10", "d12", "d20", "d6Scat", "d6Art", "d100" };

	public static void Build (int level)
	{
		Console.WriteLine ("level " + level);
		if (level == 0)
			Menu ();
		else
			Roll ();
	}

	static void Menu ()
	{
		var cam = new GameObject ("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera> ();
		cam.transform.position = new Vector3 (0, 1, -10);

		// Tagged so that tests can find it, as a scene's manager object often is.
		var holder = new GameObject ("menu") { tag = "GameController" };
		holder.AddComponent<control> ();
		Colours (holder.AddComponent<ChangeColour_Beh> ());
		holder.AddComponent<AudioSource> ();
		var m = holder.AddComponent<menu> ();
		Art (m);
		m.Volumetex = Many<Texture2D> ("Volumetex", 5);
		m.DieIcons = Many<Texture2D> ("DieIcons", 6);
		m.RGBbtns = Many<Texture2D> ("RGBbtns", 6);
		m.scrollDamp = 0.9f;
		// The five lite colours: base, detail and numbers.
		m.baseColour = new[] { new Color (1, 0, 0), new Color (0, 0, 1), new Color (0, 0.6f, 0), new Color (0, 0, 0), new Color (1, 1, 1) };
		m.detailColour = Enumerable.Repeat (Color.white, 5).ToArray ();
		m.numberColour = new[] { Color.white, Color.white, Color.white, Color.white, new Color (0, 0, 0) };

		m.dieRenderCam = new GameObject ("die camera");
		m.dieRenderCam.AddComponent<Camera> ();
		m.dieRenderCam.transform.position = new Vector3 (-5, 0, -8);
		m.diceWheel = new GameObject ("options wheel");
		m.diceWheel.transform.position = new Vector3 (10, 0, 0);
		for (int i = 0; i < 6; i++) {
			var die = new GameObject (numbered[i]);
			die.transform.parent = m.diceWheel.transform;
			die.transform.localRotation = Quaternion.Euler (0, 0, -60 * i);
			die.transform.localPosition = die.transform.localRotation * new Vector3 (0, 2, 0);
			die.AddComponent<randomroll> ();
			Mesh (die, numbered[i]);
		}
	}

	static void Roll ()
	{
		var cam = new GameObject ("roll camera") { tag = "MainCamera" };
		cam.AddComponent<Camera> ();
		cam.transform.position = new Vector3 (0, 30, 0);
		cam.transform.rotation = Quaternion.Euler (90, 0, 0);
		cam.AddComponent<AudioSource> ();
		cam.AddComponent<control> ();
		var roller = cam.AddComponent<rollerMenu> ();
		Art (roller);
		// The camera starts on the overview; the dimming behind the results grows from overFade.
		roller.diceIndex = -1;
		roller.overFade = 0.1f;
		roller.colourChange = new GameObject ("colour");
		Colours (roller.colourChange.AddComponent<ChangeColour_Beh> ());

		var wall = new GameObject ("wall") { tag = "wall" };
		wall.AddComponent<BoxCollider> ().size = new Vector3 (1, 20, 40);
		Engine.Prefab (wall);
		new GameObject ("wallspawner").AddComponent<wallspawner> ().wall = wall.transform;
		var floor = new GameObject ("floor");
		floor.AddComponent<BoxCollider> ().size = new Vector3 (100, 1, 100);
		floor.transform.position = new Vector3 (0, -0.5f, 0);

		string[] counted (int n) => Enumerable.Range (1, n).Select (i => i.ToString ()).ToArray ();
		roller.dfour = Die ("d4", "d4", counted (4));
		roller.dsix = Die ("d6", "d6", counted (6));
		roller.dsixScat = Die ("d6_scatter", "d6Scat", counted (6));
		roller.dsixArt = Die ("d6_artilary", "d6Art", new[] { "2", "4", "6", "8", "10", "101" });
		roller.deight = Die ("d8", "d8", counted (8));
		roller.dten = Die ("d10", "d10", counted (10));
		roller.dhund = Die ("d100", "d100", Enumerable.Range (0, 10).Select (i => (i * 10).ToString ()).ToArray ());
		roller.dtwelve = Die ("d12", "d12", counted (12));
		roller.dtwent = Die ("d20", "d20", counted (20));
	}

	/// <summary>A die prefab: a body, its collider and sound, and a face child per number, set out from the centre in the face's direction.</summary>
	static Transform Die (string name, string numbers, string[] faces)
	{
		var die = new GameObject (name) { tag = "dice" };
		die.AddComponent<Rigidbody> ();
		die.AddComponent<MeshCollider> ();
		die.AddComponent<AudioSource> ();
		var roller = die.AddComponent<DiceRoller> ();
		roller.sound = Many<AudioClip> ("sound", 3);
		roller.isScatter = name == "d6_scatter";
		roller.isArtilary = name == "d6_artilary";
		Vector3[] directions = Directions (faces.Length);
		roller.face = new GameObject[faces.Length];
		for (int i = 0; i < faces.Length; i++) {
			roller.face[i] = new GameObject (faces[i]);
			roller.face[i].transform.parent = die.transform;
			roller.face[i].transform.localPosition = Vector3.Normalize (directions[i]) * 0.5f;
		}
		Mesh (die, numbers);
		Engine.Prefab (die);
		return die.transform;
	}

	/// <summary>Face directions of the usual solids: tetrahedron, cube, octahedron, ten-sided, dodecahedron, icosahedron.</summary>
	static Vector3[] Directions (int faces)
	{
		const float p = 1.618034f, q = 1 / p;
		var signs = new[] { 1f, -1f };
		var list = new List<Vector3> ();
		if (faces == 4)
			list.AddRange (new[] { new Vector3 (1, 1, 1), new Vector3 (1, -1, -1), new Vector3 (-1, 1, -1), new Vector3 (-1, -1, 1) });
		if (faces == 6)
			list.AddRange (new[] { new Vector3 (0, 1, 0), new Vector3 (0, -1, 0), new Vector3 (1, 0, 0), new Vector3 (-1, 0, 0), new Vector3 (0, 0, 1), new Vector3 (0, 0, -1) });
		if (faces == 8 || faces == 20)
			foreach (float x in signs) foreach (float y in signs) foreach (float z in signs)
				list.Add (new Vector3 (x, y, z));
		if (faces == 10)
			for (int i = 0; i < 10; i++)
				list.Add (new Vector3 ((float)Math.Cos (i * Math.PI / 5), i % 2 == 0 ? 0.35f : -0.35f, (float)Math.Sin (i * Math.PI / 5)));
		// The dodecahedron's faces point at the icosahedron's corners, and the other way round.
		float a = faces == 12 ? 1 : q;
		if (faces == 12 || faces == 20)
			foreach (float s in signs) foreach (float t in signs) {
				list.Add (new Vector3 (0, s * a, t * p));
				list.Add (new Vector3 (s * a, t * p, 0));
				list.Add (new Vector3 (t * p, 0, s * a));
			}
		return list.ToArray ();
	}

	/// <summary>The child tagged Dice_Mesh whose renderer has the base, detail and number materials.</summary>
	static void Mesh (GameObject die, string numbers)
	{
		var mesh = new GameObject ("mesh") { tag = "Dice_Mesh" };
		mesh.transform.parent = die.transform;
		mesh.AddComponent<Renderer> ().materials = new[] { Asset<Material> ("baseMat0"), Asset<Material> ("detailMat0"), Asset<Material> ("numberMat_" + numbers + "0") };
	}

	/// <summary>Two materials a kind, shared by every die of that kind.</summary>
	static void Colours (ChangeColour_Beh c)
	{
		c.baseMat = Many<Material> ("baseMat", 2);
		c.detailMat = Many<Material> ("detailMat", 2);
		foreach (string n in numbered)
			typeof(ChangeColour_Beh).GetField ("numberMat_" + n).SetValue (c, Many<Material> ("numberMat_" + n, 2));
	}

	/// <summary>Fills a script's empty texture, font, sound and skin fields with the placeholders named after them.</summary>
	static void Art (MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType ().GetFields ())
			if (f.GetValue (script) == null && new[] { typeof(Texture), typeof(Texture2D), typeof(Font), typeof(AudioClip), typeof(GUISkin) }.Contains (f.FieldType))
				f.SetValue (script, Asset (f.FieldType == typeof(Texture) ? typeof(Texture2D) : f.FieldType, f.Name));
	}

	static Object Asset (Type type, string name)
	{
		if (!assets.TryGetValue (name, out Object made)) {
			assets[name] = made = (Object)Activator.CreateInstance (type);
			made.name = name;
		}
		return made;
	}

	static T Asset<T> (string name) where T : Object => (T)Asset (typeof(T), name);

	static T[] Many<T> (string name, int count) where T : Object => Enumerable.Range (0, count).Select (i => Asset<T> (name + i)).ToArray ();
}
