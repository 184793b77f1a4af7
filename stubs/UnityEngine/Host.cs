// Stand-in for Unity's engine (UnityEngine): the engine loop that the host (the example or a test) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {

		public class Drawing {
			public string kind;
			public Rect? rect;
			public string text;
			public bool enabled;
		}

		class Level {
			public int index;
			public string name;
			public Action build;
			public float progress = 1f;
		}

		class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
			public bool cancelled;
		}

		class Routine {
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Func<bool> ready;
			public bool done;
		}

		const double Epsilon = 1e-5;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Level> levels = new List<Level>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<WWW> downloads = new List<WWW>();
		static readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<KeyCode, bool>> keyQueue = new List<KeyValuePair<KeyCode, bool>>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool building, inFrame;
		static Level pendingLoad;
		static int frameCount;
		static string click;

		internal static double time;
		internal static float deltaTime;
		internal static int loadedLevel = -1;
		internal static string loadedLevelName = string.Empty;

		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static readonly List<string> Logged = new List<string>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static readonly List<string> Evaluated = new List<string>();

		// ---- levels ----

		public static void AddLevel (int index, string name, Action build) {
			levels.RemoveAll(l => l.index == index);
			levels.Add(new Level { index = index, name = name, build = build });
		}

		public static void SetStreamProgress (int level, float progress) { FindLevel(level).progress = progress; }

		static Level FindLevel (int index) { return levels.FirstOrDefault(l => l.index == index); }
		static Level FindLevel (string name) { return levels.FirstOrDefault(l => l.name == name); }

		static float StreamProgress (Level level) { return level == null ? 0f : level.progress; }
		internal static float StreamProgress (int index) { return StreamProgress(FindLevel(index)); }
		internal static float StreamProgress (string name) { return StreamProgress(FindLevel(name)); }

		internal static void LoadLevel (int index) { RequestLoad(FindLevel(index), index.ToString()); }
		internal static void LoadLevel (string name) { RequestLoad(FindLevel(name), name); }

		static void RequestLoad (Level level, string asked) {
			if (level == null)
				Debug.LogError("Level '" + asked + "' couldn't be loaded because it has not been added to the build settings.");
			else if (inFrame)
				pendingLoad = level;
			else
				LoadNow(level);
		}

		static void LoadNow (Level level) {
			pendingLoad = null;
			bool first = loadedLevel < 0;
			foreach (GameObject go in Live().Where(g => !g.transform.root.gameObject.kept).ToList())
				DestroyNow(go);
			loadedLevel = level.index;
			loadedLevelName = level.name;
			building = true;
			try {
				level.build();
			} finally {
				building = false;
			}
			for (int i = 0; i < objects.Count; i++)
				if (objects[i].activeInHierarchy)
					Awaken(objects[i]);
			// As in Unity's player, the first level that the player starts with gets no OnLevelWasLoaded.
			if (!first)
				foreach (Behaviour b in Behaviours(false))
					Call(b, "OnLevelWasLoaded", level.index);
			DestroyQueued();
		}

		// ---- objects ----

		internal static void Register (GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Live () { return objects.Where(g => !g.destroyed).ToList(); }

		internal static IEnumerable<GameObject> Hierarchy (GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Hierarchy(child.gameObject))
					yield return g;
		}

		internal static bool IsNamed (Type type, string name) {
			for (; type != null; type = type.BaseType)
				if (type.Name == name)
					return true;
			return false;
		}

		internal static void Attach (GameObject go, Component c) {
			c.owner = go;
			go.components.Add(c);
		}

		internal static Component AddComponent (GameObject go, Type type) {
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(req.type) == null)
					AddComponent(go, req.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(go, c);
			if (!building && go.activeInHierarchy)
				Wake(c);
			return c;
		}

		static void Wake (Component c) {
			if (c.awoken || c.destroyed)
				return;
			c.awoken = true;
			Call(c, "Awake");
			Behaviour b = c as Behaviour;
			if ((b == null || b.isEnabled) && c.owner.activeInHierarchy && !c.destroyed)
				Call(c, "OnEnable");
		}

		static void Awaken (GameObject go) {
			foreach (Component c in go.components.ToList())
				if (go.activeInHierarchy)
					Wake(c);
		}

		internal static void ActivityChanged (GameObject go, bool nowActive) {
			if (building)
				return;
			foreach (GameObject g in ActiveSelfHierarchy(go)) {
				if (nowActive) {
					Awaken(g);
					continue;
				}
				foreach (Component c in g.components.ToList()) {
					Behaviour b = c as Behaviour;
					if (c.awoken && (b == null || b.isEnabled))
						Call(c, "OnDisable");
					routines.RemoveAll(r => r.owner == c);
				}
			}
		}

		static IEnumerable<GameObject> ActiveSelfHierarchy (GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.active)
					foreach (GameObject g in ActiveSelfHierarchy(child.gameObject))
						yield return g;
		}

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component asComponent = original as Component;
			GameObject source = asComponent != null ? asComponent.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneObjects(source, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component)
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (!building && clone.activeInHierarchy)
				ActivityChanged(clone, true);
			return asComponent != null ? map[asComponent] : clone;
		}

		static GameObject CloneObjects (GameObject source, Dictionary<Object, Object> map) {
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.active = source.active;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components.Skip(1)) {
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(clone, copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childClone = CloneObjects(child.gameObject, map);
				childClone.transform.parentTransform = clone.transform;
				clone.transform.children.Add(childClone.transform);
			}
			return clone;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map) {
			Behaviour b = from as Behaviour;
			if (b != null)
				((Behaviour)to).isEnabled = b.isEnabled;
			// Copies every instance field below Component, private and unserialized ones too,
			// unlike Unity's Instantiate, which copies only serialized fields. Readonly fields
			// keep the values their constructor gave.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && f.Name != "parentTransform")
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
				return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void Destroy (Object obj) {
			if (!Object.Dead(obj))
				toDestroy.Add(obj);
		}

		static void DestroyQueued () {
			foreach (Object o in toDestroy.ToList())
				DestroyNow(o);
			toDestroy.Clear();
		}

		static void DestroyNow (Object obj) {
			if (Object.Dead(obj))
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				Behaviour b = c as Behaviour;
				if (c.awoken && c.owner.activeInHierarchy && (b == null || b.isEnabled))
					Call(c, "OnDisable");
				c.owner.components.Remove(c);
				Forget(c);
				return;
			}
			if (go.activeInHierarchy)
				ActivityChanged(go, false);
			foreach (GameObject g in Hierarchy(go).ToList()) {
				g.destroyed = true;
				g.components.ForEach(Forget);
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			objects.RemoveAll(g => g.destroyed);
		}

		static void Forget (Component c) {
			c.destroyed = true;
			invocations.RemoveAll(i => i.target == c);
			routines.RemoveAll(r => r.owner == c);
		}

		// ---- messages ----

		static MethodInfo Method (Type type, string name, int args) {
			for (; type != null && type != typeof(Component); type = type.BaseType) {
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				if (m != null)
					return m;
			}
			return null;
		}

		internal static void Call (Component c, string name, params object[] args) {
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null)
				return;
			try {
				object result = m.Invoke(c, args);
				if (result is IEnumerator && c is MonoBehaviour)
					StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static void Report (Exception e) {
			string line = e.GetType().Name + ": " + e.Message;
			Logged.Add(line);
			Console.Error.WriteLine(line + Environment.NewLine + e.StackTrace);
		}

		internal static void Send (GameObject go, string name, object value) {
			foreach (Component c in go.components.ToList().Where(c => c is MonoBehaviour))
				if (Method(c.GetType(), name, 1) != null)
					Call(c, name, value);
				else
					Call(c, name);
		}

		// Behaviours on active objects, enabled, in creation order.
		static List<Behaviour> Behaviours (bool startedOnly) {
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>()
				.Where(b => b.isEnabled && b.awoken && (!startedOnly || (b is MonoBehaviour && ((MonoBehaviour)b).started))).ToList();
		}

		static void CallAll (List<Behaviour> list, string name) {
			foreach (Behaviour b in list)
				if (!b.destroyed && b.isEnabled && b.owner.activeInHierarchy)
					Call(b, name);
		}

		// ---- invokes and coroutines ----

		internal static void AddInvoke (MonoBehaviour target, string method, float delay, float rate) {
			invocations.Add(new Invocation { target = target, method = method, due = time + delay, rate = rate });
		}

		internal static void CancelInvoke (MonoBehaviour target, string method) {
			foreach (Invocation i in invocations.Where(i => i.target == target && (method == null || i.method == method)))
				i.cancelled = true;
			invocations.RemoveAll(i => i.cancelled);
		}

		static void RunInvokes () {
			while (true) {
				Invocation next = invocations.Where(i => !i.cancelled && i.due <= time + Epsilon && i.target.owner.activeInHierarchy)
					.OrderBy(i => i.due).FirstOrDefault();
				if (next == null)
					return;
				if (next.rate > 0f)
					next.due += next.rate;
				else
					invocations.Remove(next);
				Call(next.target, next.method);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return new Coroutine(() => r.done);
		}

		static void Step (Routine r) {
			while (!r.done) {
				IEnumerator top = r.stack.Peek();
				bool moved;
				try {
					moved = top.MoveNext();
				} catch (Exception e) {
					Report(e);
					moved = false;
					r.stack.Clear();
				}
				if (!moved) {
					if (r.stack.Count > 0)
						r.stack.Pop();
					if (r.stack.Count == 0) {
						r.done = true;
						routines.Remove(r);
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					r.stack.Push((IEnumerator)y);
					continue;
				}
				int frame = frameCount;
				double until = time + (y is WaitForSeconds ? ((WaitForSeconds)y).seconds : 0f);
				if (y is WaitForSeconds)
					r.ready = () => time >= until - Epsilon;
				else if (y is WWW)
					r.ready = () => ((WWW)y).isDone;
				else if (y is Coroutine)
					r.ready = ((Coroutine)y).done;
				else
					r.ready = () => frameCount > frame;
				return;
			}
		}

		static void RunCoroutines () {
			foreach (Routine r in routines.ToList())
				if (!r.done && routines.Contains(r) && r.ready())
					Step(r);
		}

		// ---- the frame ----

		public static void Frame (float dt) {
			inFrame = true;
			frameCount++;
			deltaTime = dt;
			time += dt;
			released.Clear();
			foreach (KeyValuePair<KeyCode, bool> k in keyQueue)
				if (k.Value)
					held.Add(k.Key);
				else if (held.Remove(k.Key))
					released.Add(k.Key);
			keyQueue.Clear();
			foreach (WWW www in downloads.ToList())
				if (www.Advance())
					downloads.Remove(www);

			foreach (MonoBehaviour b in Behaviours(false).OfType<MonoBehaviour>())
				if (!b.started && !b.destroyed && b.isEnabled && b.owner.activeInHierarchy) {
					b.started = true;
					Call(b, "Start");
				}
			// FixedUpdate runs exactly once in each Frame, before Update, unlike Unity, which runs
			// it on a fixed timestep zero or more times a frame.
			CallAll(Behaviours(true), "FixedUpdate");
			CallAll(Behaviours(true), "Update");
			RunInvokes();
			RunCoroutines();
			CallAll(Behaviours(true), "LateUpdate");
			// Nothing is rendered: each camera's scripts get OnPreCull, OnPreRender and
			// OnPostRender back to back.
			foreach (Camera cam in Behaviours(false).OfType<Camera>()) {
				List<Behaviour> own = cam.owner.components.OfType<MonoBehaviour>().Where(b => b.isEnabled).Cast<Behaviour>().ToList();
				CallAll(own, "OnPreCull");
				CallAll(own, "OnPreRender");
				CallAll(own, "OnPostRender");
			}
			Drawn.Clear();
			// OnGUI runs once a frame here, unlike Unity, which calls it once for each GUI event,
			// often several times a frame.
			foreach (Behaviour b in Behaviours(true))
				if (!b.destroyed && b.isEnabled && b.owner.activeInHierarchy) {
					GUI.enabled = true;
					Call(b, "OnGUI");
				}
			click = null;
			inFrame = false;
			DestroyQueued();
			if (pendingLoad != null)
				LoadNow(pendingLoad);
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
				Frame(0.02f);
		}

		// ---- input and GUI ----

		public static void Press (KeyCode key) { keyQueue.Add(new KeyValuePair<KeyCode, bool>(key, true)); }
		public static void Release (KeyCode key) { keyQueue.Add(new KeyValuePair<KeyCode, bool>(key, false)); }
		public static void SetAxis (string axis, float value) { axes[axis] = value; }
		public static void Click (string caption) { click = caption; }

		internal static bool KeyHeld (KeyCode key) { return held.Contains(key); }
		internal static bool KeyReleased (KeyCode key) { return released.Contains(key); }
		internal static float Axis (string axis) { return axes.ContainsKey(axis) ? axes[axis] : 0f; }

		internal static bool Draw (string kind, Rect? rect, string text) {
			Drawn.Add(new Drawing { kind = kind, rect = rect, text = text, enabled = GUI.enabled });
			if (kind != "Button" || !GUI.enabled || click == null || click != text)
				return false;
			click = null;
			return true;
		}

		// ---- downloads ----

		public static void AddBundle (string url, AssetBundle bundle) { bundles[url] = bundle; }

		internal static AssetBundle Cached (string url) { return bundles.ContainsKey(url) ? bundles[url] : null; }

		internal static WWW Download (string url) {
			WWW www = new WWW(url);
			downloads.Add(www);
			return www;
		}

		// ---- a clean start ----

		public static void Reset () {
			foreach (GameObject go in Live().Where(g => g.transform.parent == null))
				DestroyNow(go);
			objects.Clear();
			levels.Clear();
			invocations.Clear();
			routines.Clear();
			toDestroy.Clear();
			downloads.Clear();
			bundles.Clear();
			held.Clear();
			released.Clear();
			keyQueue.Clear();
			axes.Clear();
			Drawn.Clear();
			Logged.Clear();
			OpenedURLs.Clear();
			Evaluated.Clear();
			PlayerPrefs.DeleteAll();
			pendingLoad = null;
			click = null;
			time = 0;
			deltaTime = 0f;
			frameCount = 0;
			loadedLevel = -1;
			loadedLevelName = string.Empty;
			Application.Defaults();
			Screen.Defaults();
			GL.SetRevertBackfacing(false);
		}
	}
}
