using System;
using System.Reflection;
using UnityEngine;

// Helpers that play the engine's part: a clean start, levels built as scenes are, keys and time.
static class Scene {
	public static void Fresh () {
		Host.Reset();
		InstantiatePlayerCar.playerExists = false;
		GameManager.raceStarted = false;
		ZendevexAPI.zendevexAPI = null;
		BrandingScript.CanClick = true;
		Zendevex.I.IsLogoClickable = true;
		Zendevex.I.GameName = "Your_GameName";
		Zendevex.I.Logout(null);
		typeof(Zendevex.I).GetField("signedInThisRun", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Load_Car_Sel_AB.bundle_Car_Sel_AB_Downloaded = false;
	}

	// A fresh start with the given preferences and a level whose build runs as its scene would load.
	public static void Load (Action build, int index = 5, params string[] prefs) {
		Fresh();
		Example.SetPrefs(prefs);
		Host.AddLevel(index, "Level" + index, build);
		Application.LoadLevel(index);
	}

	// The race level of the example, with the given preferences.
	public static void Race (params string[] prefs) {
		Load(Example.BuildRaceLevel, 2, prefs);
	}

	public static GameObject Make (string name, params Type[] components) {
		GameObject go = new GameObject(name);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	public static T Add<T> (string name = null) where T : Component {
		return Make(name ?? typeof(T).Name, typeof(T)).GetComponent<T>();
	}

	public static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	// Holds the keys down and lets the last one go, its release seen in the frame after; then lets the rest go.
	public static void Keys (params KeyCode[] keys) {
		foreach (KeyCode k in keys)
			Host.Press(k);
		Host.Frame(0.02f);
		Host.Release(keys[keys.Length - 1]);
		Host.Frame(0.02f);
		foreach (KeyCode k in keys)
			Host.Release(k);
		Host.Frame(0.02f);
	}

	public static void Near (Vector3 expected, Vector3 actual) {
		Xunit.Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + ", was " + actual);
	}

	public static Texture2D Texture (string name) {
		Texture2D t = new Texture2D(4, 4);
		t.name = name;
		return t;
	}
}
