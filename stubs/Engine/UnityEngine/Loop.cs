// Stand-in for the Unity player loop: the frame loop (Start, Update, Invoke, coroutines, LateUpdate,
// end-of-frame coroutines, pending Destroy, pending level load), lifecycle messages found by reflection,
// hierarchy searches and type lookup by name. PlayerLoopHost is the host-facing API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host API for the Player stand-in: LoadScene(name), Frame(), Frames(n), Find(path), Roots, Quit().</summary>
	public static class PlayerLoopHost
	{
		/// <summary>Simulated seconds per frame (Time.deltaTime at timeScale 1).</summary>
		public const float SecondsPerFrame = 1f / 30f;

		/// <summary>Destroys the objects not kept by DontDestroyOnLoad and builds Scenes/name from prefabs.txt.</summary>
		public static void LoadScene(string name) { Loop.LoadLevelNow(name); }
		/// <summary>Runs one frame: Start, Update, Invoke, coroutines, LateUpdate, end of frame, Destroy, level load.</summary>
		public static void Frame() { Loop.Frame(); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Loop.Frame(); }
		/// <summary>Finds an object (active or not) by names joined by '/', starting with a root's name;
		/// "name#N" is the N-th of the children that share that name (as Name() shows them).</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject root in Roots)
				if (root.name == parts[0])
				{
					Transform t = root.transform;
					if (parts.Length > 1)
						foreach (string part in parts[1].Split('/'))
						{
							Transform next = null;
							foreach (Transform c in t.children) if (c.gameObject.IsAlive && Name(c.gameObject) == part) { next = c; break; }
							if ((t = next) == null) break;
						}
					if (t != null) return t.gameObject;
				}
			return null;
		}
		/// <summary>An object's name in a path: "name#N" when N-1 live siblings before it share its name.</summary>
		public static string Name(GameObject go)
		{
			Transform parent = go.transform.parent;
			if (parent == null) return go.name;
			int n = 0, i = 0;
			foreach (Transform c in parent.children)
				if (c.gameObject.IsAlive && c.name == go.name) { n++; if (c.gameObject == go) i = n; }
			return n > 1 && i > 1 ? go.name + "#" + i : go.name;
		}
		/// <summary>Sends OnApplicationQuit to every live script, as the player does when it closes.</summary>
		public static void Quit()
		{
			// Only OnApplicationQuit is sent; Unity then goes on to disable and destroy the
			// objects, with OnDisable and OnDestroy, which never happens here.
			foreach (MonoBehaviour mb in Loop.behaviours.ToArray()) if (!mb.destroyed) Loop.Call(mb, "OnApplicationQuit");
		}
		/// <summary>The live root objects of the scene, in creation order.</summary>
		public static GameObject[] Roots { get { return Loop.roots.FindAll(g => g.IsAlive).ToArray(); } }
	}

	internal sealed class InvokeEntry
	{
		public MonoBehaviour owner; public string method; public float time, repeat;
	}

	internal static class Loop
	{
		internal static int buildingAsset;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();

		/// <summary>Removes by reference (Object.Equals treats all destroyed objects as equal, as in Unity).</summary>
		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}
		static string pendingLevel;
		static AsyncOperation pendingLevelOp;
		static int pendingLevelFrame;

		// ---- frame ----
		internal static void Frame()
		{
			// What was destroyed between frames (a Player's or test's press) goes at the end of that
			// frame, as input handled in Unity's frame does: before the next frame starts scripts.
			DestroyDue();
			// No FixedUpdate, physics, OnGUI or rendering runs in this loop, unlike Unity's frame;
			// only the steps below run.
			Time.Advance();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Runnable(mb))
				{
					mb.started = true;
					IEnumerator e = Call(mb, "Start") as IEnumerator;
					if (e != null && Runnable(mb)) StartCoroutine(mb, e);
				}
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Runnable(mb)) Call(mb, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Runnable(mb)) Call(mb, "LateUpdate");
			RunCoroutines(true);
			DestroyDue();
			if (pendingLevel != null && Time.frameCount > pendingLevelFrame)
			{
				string level = pendingLevel;
				AsyncOperation op = pendingLevelOp;
				pendingLevel = null; pendingLevelOp = null;
				LoadLevelNow(level);
				if (op != null) op.isDone = true;
			}
		}

		static bool Runnable(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy; }

		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.time > Time.time) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat < 0f) invokes.Remove(i); else i.time += Math.Max(i.repeat, Time.fixedStep);
				Call(i.owner, i.method);
			}
		}
		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = mb, method = method, time = Time.time + delay, repeat = repeat });
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e)
		{
			if (e == null) return null;
			if (mb.destroyed || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(e);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object cur = top.Current;
				co.wait = cur;
				if (cur is IEnumerator) { co.stack.Push((IEnumerator)cur); continue; }
				if (cur is WaitForSeconds) co.until = Time.time + ((WaitForSeconds)cur).seconds;
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				object w = co.wait;
				bool ready;
				if (endOfFrame)
				{
					ready = w is WaitForEndOfFrame && co.eofFrame != Time.frameCount;
					if (ready) co.eofFrame = Time.frameCount;
				}
				else if (w is WaitForEndOfFrame || co.frame == Time.frameCount) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.until;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else if (w is WWW) ready = ((WWW)w).isDone;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else ready = true;
				if (ready) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true;
		}

		// ---- lifecycle ----
		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !c.go.isAsset && c.go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			behaviours.Add(mb);
			Call(mb, "Awake");
			if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool now)
		{
			if (go.isAsset || go.destroyed || go.activeInHierarchy != now) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || go.activeInHierarchy != now) continue;
				if (now)
				{
					if (!mb.awoken) Wake(mb);
					else if (mb.enabled) Call(mb, "OnEnable");
				}
				else if (mb.awoken)
				{
					if (mb.enabled) Call(mb, "OnDisable");
					StopCoroutines(mb);
				}
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) ActivationChanged(t.gameObject, now);
		}

		static void DestroyDue()
		{
			List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= Time.time);
			pendingDestroy.RemoveAll(p => p.Value <= Time.time);
			foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
		}

		internal static void ScheduleDestroy(Object obj, float when)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, when));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				Transform p = go.transform.parent;
				DestroyTree(go);
				if (p != null) RemoveRef(p.children, go.transform);
				RemoveRef(roots, go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				// A Transform is skipped silently, where Unity refuses with an error that says to
				// destroy the GameObject instead.
				if (c is Transform) return;
				DestroyComponent(c);
				RemoveRef(c.go.components, c);
				return;
			}
			obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
			go.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				if (mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
				RemoveRef(behaviours, mb);
				StopCoroutines(mb);
				invokes.RemoveAll(i => i.owner == (object)mb);
			}
			c.destroyed = true;
		}

		// ---- levels ----
		internal static AsyncOperation ScheduleLevel(string name)
		{
			pendingLevel = name;
			pendingLevelFrame = Time.frameCount; // an async load ends a frame later at the earliest, as in Unity
			pendingLevelOp = new AsyncOperation();
			return pendingLevelOp;
		}

		internal static void LoadLevelNow(string name)
		{
			// Every object that is not kept is destroyed before the scene is looked up, so a
			// missing scene leaves an empty world; Unity reports the failed load without unloading
			// the current scene.
			foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g);
			pendingDestroy.RemoveAll(p => p.Key.destroyed);
			GameObject scene = Resources.Load("Scenes/" + name) as GameObject;
			if (scene == null) { Debug.LogError("Level '" + name + "' couldn't be loaded."); return; }
			Application.loadedLevelName = name;
			// Every scene holds Unity's default camera, tagged MainCamera (Camera.main), made before the
			// scene's scripts wake.
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			// A "Scenes/<name>//Main Camera: Scripts" line names the scripts on that camera.
			Resources.AddScripts(cam, "Scenes/" + name + "//" + cam.name);
			Cloner.Clone(scene, scene.name);
			// The scene's other root objects: "Scenes/<name>//<Root>" lines.
			foreach (string root in Resources.SceneRoots(name))
				if (root != cam.name) Cloner.Clone(Resources.Load("Scenes/" + name + "//" + root), root);
		}

		// ---- messages ----
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
			catch (ArgumentException ex) { Debug.LogException(ex); }
			return null;
		}

		internal static bool HasMethod(MonoBehaviour mb, string name, int argc) { return FindMethod(mb.GetType(), name, argc) != null; }

		static MethodInfo FindMethod(Type type, string name, int argc)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + argc;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argc) { found = m; break; }
			methods[key] = found;
			return found;
		}

		// ---- searches ----
		internal static Transform FindPath(Transform from, string path, bool childrenOnly)
		{
			if (childrenOnly)
			{
				Transform t = from;
				foreach (string part in path.Split('/'))
				{
					Transform next = null;
					foreach (Transform c in t.children) if (c.gameObject.IsAlive && c.name == part) { next = c; break; }
					if (next == null) return null;
					t = next;
				}
				return t;
			}
			if (!from.gameObject.activeInHierarchy) return null;
			if (path.StartsWith("/"))
			{
				string[] parts = path.Substring(1).Split(new[] { '/' }, 2);
				if (from.parent != null || from.name != parts[0]) return null;
				Transform r = parts.Length == 1 ? from : FindPath(from, parts[1], true);
				return r != null && r.gameObject.activeInHierarchy ? r : null;
			}
			string[] p = path.Split(new[] { '/' }, 2);
			if (from.name == p[0])
			{
				Transform r = p.Length == 1 ? from : FindPath(from, p[1], true);
				if (r != null && r.gameObject.activeInHierarchy) return r;
			}
			foreach (Transform c in from.children.ToArray())
			{
				Transform r = FindPath(c, path, false);
				if (r != null) return r;
			}
			return null;
		}

		internal static Transform FindTag(Transform from, string tag)
		{
			if (!from.gameObject.IsAlive || !from.gameObject.activeInHierarchy) return null;
			if (from.gameObject.tag == tag) return from;
			foreach (Transform c in from.children)
			{
				Transform r = FindTag(c, tag);
				if (r != null) return r;
			}
			return null;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			List<Assembly> asms = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			asms.Sort((a, b) => (b.GetName().Name == "Assembly-CSharp").CompareTo(a.GetName().Name == "Assembly-CSharp"));
			foreach (Assembly a in asms)
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types; }
				foreach (Type t in all)
					if (t != null && (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
				if (found != null) break;
			}
			types[name] = found;
			return found;
		}
	}
}
