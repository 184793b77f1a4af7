// Stand-in for Unity's engine (UnityEngine): the player, screen, time, input, log, preferences and downloads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { LinuxPlayer, OSXWebPlayer, WindowsWebPlayer, FlashPlayer }

	public enum KeyCode { B, C, F, M, O, X, F8, F12, Space, LeftControl, LeftAlt, LeftShift }

	public static class Application {
		public static RuntimePlatform platform { get; set; }
		public static string absoluteURL { get; set; }

		static Application () { Defaults(); }

		// A desktop player, started from the working folder.
		internal static void Defaults () {
			platform = RuntimePlatform.LinuxPlayer;
			// This gives the working folder as a file URL, where Unity gives the address of the
			// player's data file.
			absoluteURL = new Uri(Environment.CurrentDirectory + "/").AbsoluteUri;
		}

		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }

		public static void LoadLevel (int index) { Host.LoadLevel(index); }
		public static void LoadLevel (string name) { Host.LoadLevel(name); }

		public static float GetStreamProgressForLevel (int levelIndex) { return Host.StreamProgress(levelIndex); }
		public static float GetStreamProgressForLevel (string levelName) { return Host.StreamProgress(levelName); }
		public static bool CanStreamedLevelBeLoaded (int levelIndex) { return Host.StreamProgress(levelIndex) >= 1f; }
		public static bool CanStreamedLevelBeLoaded (string levelName) { return Host.StreamProgress(levelName) >= 1f; }

		/// <summary>
		/// OpenURL and ExternalEval only record their argument, while Unity opens the page or runs
		/// the script in the web page.
		/// </summary>
		public static void OpenURL (string url) { Host.OpenedURLs.Add(url); }
		public static void ExternalEval (string script) { Host.Evaluated.Add(script); }
	}

	public struct Resolution {
		public int width, height, refreshRate;
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution { get; set; }

		static Screen () { Defaults(); }

		internal static void Defaults () {
			width = 1024;
			height = 768;
			fullScreen = false;
			currentResolution = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
		}

		public static void SetResolution (int width, int height, bool fullscreen, int preferredRefreshRate) {
			Screen.width = width;
			Screen.height = height;
			// preferredRefreshRate is ignored here.
			fullScreen = fullscreen;
		}
	}

	public static class Time {
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.deltaTime; } }
	}

	public static class Input {
		public static bool GetKey (KeyCode key) { return Host.KeyHeld(key); }
		public static bool GetKeyUp (KeyCode key) { return Host.KeyReleased(key); }
		/// <summary>
		/// Only a button named Jump exists here, held with Space. Unity reads the buttons set up in
		/// its Input Manager.
		/// </summary>
		public static bool GetButton (string buttonName) { return buttonName == "Jump" && Host.KeyHeld(KeyCode.Space); }
		public static float GetAxis (string axisName) { return Host.Axis(axisName); }
	}

	public static class Debug {
		/// <summary>
		/// Always true here, while Unity gives false in a release build.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		/// <summary>
		/// Warnings and errors go to standard output exactly like plain messages, with no level
		/// kept, unlike Unity's console.
		/// </summary>
		public static void Log (object message) { Write(message); }
		public static void LogWarning (object message) { Write(message); }
		public static void LogError (object message) { Write(message); }
		// Nothing is drawn: there is no scene view.
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}

		static void Write (object message) {
			Host.Logged.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T> (string key, T defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static int GetInt (string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal readonly Func<bool> done;
		internal Coroutine (Func<bool> done) { this.done = done; }
	}

	public static class Caching {
		public static bool ready { get { return true; } }
	}

	public class AssetBundle {
		readonly Object[] assets;

		public AssetBundle (Object mainAsset, params Object[] others) {
			this.mainAsset = mainAsset;
			assets = new[] { mainAsset }.Concat(others).ToArray();
		}

		public Object mainAsset { get; private set; }
		public Object Load (string name) { return assets.FirstOrDefault(a => a.name == name); }
		public Object[] LoadAll () { return (Object[])assets.Clone(); }
	}

	// There is no network: a url that the host put in the cache completes over a few frames, any other with an error.
	public class WWW : IDisposable {
		AssetBundle bundle;

		internal WWW (string url) { this.url = url; }

		public string url { get; private set; }
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public AssetBundle assetBundle { get { return isDone ? bundle : null; } }

		public static WWW LoadFromCacheOrDownload (string url, int version) { return Host.Download(url); }

		internal bool Advance () {
			bundle = Host.Cached(url);
			if (bundle == null) {
				error = "Cannot resolve destination host: " + new Uri(url).Host;
				isDone = true;
			} else {
				progress = Math.Min(1f, progress + 0.25f);
				isDone = progress >= 1f;
			}
			return isDone;
		}

		public void Dispose () {}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent (Type requiredComponent) { type = requiredComponent; }
	}

	public class ExecuteInEditMode : Attribute {}
	public class SerializeField : Attribute {}
	public class HideInInspector : Attribute {}
}
