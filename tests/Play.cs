using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What every test does first: a fresh host with its own prefs file, and the small builders the
// editor would be, for objects with public fields set.
public abstract class Play
{
	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt");

	protected Play()
	{
		Host.Reset(prefsPath);
		UnityEngine.Random.seed = 1;
	}

	protected static GameObject Make(string name, params System.Type[] components)
	{
		GameObject g = new GameObject(name);
		foreach (System.Type t in components) g.AddComponent(t);
		return g;
	}

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	// An object built inactive: no Awake until it is shown.
	protected static GameObject Hidden(string name, params System.Type[] components)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		foreach (System.Type t in components) g.AddComponent(t);
		return g;
	}

	// A child placed at its parent.
	protected static GameObject Child(GameObject parent, string name, params System.Type[] components)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		foreach (System.Type t in components) g.AddComponent(t);
		return g;
	}

	// A scene as the editor loads it: objects built inactive, fields set, then all woken together.
	readonly List<GameObject> scene = new List<GameObject>();
	protected GameObject Build(string name, params System.Type[] components)
	{
		GameObject g = Hidden(name, components);
		scene.Add(g);
		return g;
	}
	protected void Open()
	{
		foreach (GameObject g in scene) g.SetActive(true);
		scene.Clear();
	}

	protected static Texture2D Blank() { return new Texture2D(1, 1); }

	// A tap at a screen point: one frame down, one frame up.
	protected static void Tap(Vector2 at)
	{
		Host.SetTouches(Host.Touch(0, at, TouchPhase.Began));
		Host.Frame(0.02f);
		Host.SetTouches(Host.Touch(0, at, TouchPhase.Ended));
		Host.Frame(0.02f);
	}

	// The middle of a GUITexture as it sits on screen.
	protected static Vector2 Centre(GUITexture g)
	{
		Vector3 p = g.transform.position, s = g.transform.localScale;
		Rect r = g.pixelInset;
		return new Vector2(p.x * Screen.width + r.x + (s.x * Screen.width + r.width) / 2, p.y * Screen.height + r.y + (s.y * Screen.height + r.height) / 2);
	}
}
