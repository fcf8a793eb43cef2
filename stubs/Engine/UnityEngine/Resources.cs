// Stand-in for UnityEngine.Resources, TextAsset and ScriptableObject: text assets are files under
// Resources/ (output dir or ./src/Resources); prefabs and scenes are placeholders built from the lines
// of Resources/prefabs.txt ("Path/Name: ScriptA, ScriptB"; "Path/Name/Child: ScriptC" puts scripts on
// an object inside that asset; "Scenes/Name//Root: ScriptD" is another root object of that scene;
// an item "onClick=Script.Method" is a button's serialized onClick calling Method of the root's Script (or of the nearest object above the button that has it)
// ("onChange=Script.Method" a slider's onChange, listed after the slider, calling the Script above it);
// "Script field=value" sets a serialized value of that script, a reference field (or a list or array) taking paths of objects of the asset, "." its root; an item "tag=Name" is the object's tag).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() { data = new byte[0]; }
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
			o.name = "";
			return o;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, string[]> prefabs;

		static IEnumerable<string> Dirs()
		{
			yield return Path.Combine(AppContext.BaseDirectory, "Resources");
			yield return Path.Combine(Directory.GetCurrentDirectory(), "src", "Resources");
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			if (!cache.TryGetValue(path, out o) || !o)
			{
				o = Find(path);
				if (o != null) cache[path] = o;
			}
			if (o is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance))
				return ((GameObject)o).GetComponent(systemTypeInstance);
			return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

		static Object Find(string path)
		{
			string[] scripts;
			if (Prefabs().TryGetValue(path, out scripts)) return BuildPlaceholder(path, scripts);
			foreach (string dir in Dirs())
			{
				string full = Path.Combine(dir, path);
				string folder = Path.GetDirectoryName(full), file = Path.GetFileName(full);
				if (!Directory.Exists(folder)) continue;
				foreach (string f in Directory.GetFiles(folder, file + ".*"))
					if (Path.GetFileNameWithoutExtension(f) == file) return new TextAsset(file, File.ReadAllBytes(f));
			}
			return null;
		}

		static Dictionary<string, string[]> Prefabs()
		{
			if (prefabs != null) return prefabs;
			prefabs = new Dictionary<string, string[]>();
			foreach (string dir in Dirs())
			{
				string file = Path.Combine(dir, "prefabs.txt");
				if (!File.Exists(file)) continue;
				foreach (string raw in File.ReadAllLines(file))
				{
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					int colon = line.IndexOf(':');
					string key = (colon < 0 ? line : line.Substring(0, colon)).Trim();
					string rest = colon < 0 ? "" : line.Substring(colon + 1);
					prefabs[key] = rest.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				}
				break;
			}
			return prefabs;
		}

		internal static List<string> SceneRoots(string scene)
		{
			string prefix = "Scenes/" + scene + "//";
			return new List<string>(Prefabs().Keys).FindAll(k => k.StartsWith(prefix) && k.IndexOf('/', prefix.Length) < 0).ConvertAll(k => k.Substring(prefix.Length));
		}

		internal static void AddScripts(GameObject go, string path)
		{
			string[] scripts;
			if (Prefabs().TryGetValue(path, out scripts)) AddScripts(go, path, scripts, go);
		}

		// "Script field=value": a serialized value of the script named before it, as the prefab holds it
		// (a list's items joined by '|'; a list of objects names children); a script the object already has is not added again.
		static void AddScripts(GameObject go, string path, string[] scripts, GameObject root)
		{
			Component last = null;
			// A script named twice on one line is two components of that type (as a prefab may hold).
			HashSet<Type> named = new HashSet<Type>();
			foreach (string s in scripts)
			{
				if (s.StartsWith("onClick="))
				{
					string[] m = s.Substring(8).Split('.');
					UIButton b = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
					// The script on the object or the nearest one above it (a row inside a panel), else the root's.
					Component target = null;
					for (Transform up = go.transform; target == null && up != null; up = up.parent) target = up.gameObject.GetComponent(Loop.FindType(m[0]));
					b.onClick.Add(new EventDelegate((target ?? root.GetComponent(Loop.FindType(m[0]))) as MonoBehaviour, m[1]));
					continue;
				}
				// "onChange=" / "onFinished=": the event list of that name on the script named last before it that has
				// one (a slider, an input, a toggle, a tween), else on the object's first such script.
				if (s.StartsWith("onChange=") || s.StartsWith("onFinished="))
				{
					string list = s.Substring(0, s.IndexOf('='));
					string[] m = s.Substring(list.Length + 1).Split('.');
					Transform up = go.transform;
					while (up.gameObject.GetComponent(Loop.FindType(m[0])) == null) up = up.parent;
					Component src = last != null && last.GetType().GetField(list) != null ? last
						: Array.Find(go.GetComponents<Component>(), c => c.GetType().GetField(list) != null);
					((List<EventDelegate>)src.GetType().GetField(list).GetValue(src)).Add(new EventDelegate(up.gameObject.GetComponent(Loop.FindType(m[0])) as MonoBehaviour, m[1]));
					continue;
				}
				if (s.StartsWith("tag=")) { go.tag = s.Substring(4); continue; }
				// "active=false": an object the prefab saves inactive (its scripts wake when the code shows it).
				if (s == "active=false") { go.activeFlag = false; continue; }
				int eq = s.IndexOf('=');
				if (eq > 0 && last != null) { SetValue(last, s.Substring(0, eq), s.Substring(eq + 1), root); continue; }
				Type t = Loop.FindType(s);
				if (t == null) Debug.LogError("prefabs.txt: no script " + s + " for " + path);
				else last = (named.Add(t) ? go.GetComponent(t) : null) ?? go.AddComponent(t);
			}
		}

		// A list of objects or scripts names them by their paths inside the asset (lines above this one).
		static void SetValue(Component c, string name, string value, GameObject root)
		{
			System.Reflection.FieldInfo f = null;
			for (Type t = c.GetType(); f == null && t != null; t = t.BaseType)
				f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
			if (f == null) { Debug.LogError("prefabs.txt: no field " + name + " on " + c.GetType().Name); return; }
			// "field=null": a reference the prefab leaves empty (None), which no blank child fills.
			if (value == "null") { Cloner.leftEmpty.Add(f); return; }
			Type ft = f.FieldType;
			// A reference (or a list of them) to objects of the asset: their paths from the asset's root,
			// each made with the field's component where no line made it.
			Type et = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : ft.IsArray ? ft.GetElementType() : ft;
			// "field=" (no value): an object the prefab leaves unset, a missing object that reads as null.
			if (value.Length == 0 && ft == typeof(GameObject)) { GameObject none = new GameObject(name); Object.DestroyImmediate(none); f.SetValue(c, none); return; }
			if (et == typeof(GameObject) || typeof(Component).IsAssignableFrom(et))
			{
				System.Collections.IList list = et != ft ? (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et)) : null;
				foreach (string p in value.Split('|'))
				{
					Transform at = root.transform;
					foreach (string part in p.Split('/'))
					{
						if (part == ".") continue;
						Transform next = Loop.FindPath(at, part, true);
						if (next == null) (next = new GameObject(part).transform).parent = at;
						at = next;
					}
					object o = et == typeof(GameObject) ? at.gameObject : at.gameObject.GetComponent(et) ?? at.gameObject.AddComponent(et);
					if (list == null) { f.SetValue(c, o); return; }
					list.Add(o);
				}
				if (ft.IsArray) { Array a = Array.CreateInstance(et, list.Count); list.CopyTo(a, 0); f.SetValue(c, a); }
				else f.SetValue(c, list);
				return;
			}
			f.SetValue(c, ft == typeof(List<string>) ? new List<string>(value.Split('|')) : ft.IsEnum ? Enum.Parse(ft, value)
				: Convert.ChangeType(value, ft, System.Globalization.CultureInfo.InvariantCulture));
		}

		static GameObject BuildPlaceholder(string path, string[] scripts)
		{
			Loop.buildingAsset++;
			try
			{
				GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				AddScripts(go, path, scripts, go);
				// "Path/Child/...: Scripts" lines name the scripts on an object inside the asset (made
				// with the objects above it); the root's fields then take the objects named after them.
				foreach (KeyValuePair<string, string[]> p in Prefabs())
				{
					if (!p.Key.StartsWith(path + "/")) continue;
					string rest = p.Key.Substring(path.Length + 1);
					if (rest.StartsWith("/")) continue;
					int slash = rest.LastIndexOf('/');
					Transform parent = go.transform;
					if (slash > 0)
						foreach (string part in rest.Substring(0, slash).Split('/'))
						{
							Transform next = Loop.FindPath(parent, part, true);
							if (next == null) (next = new GameObject(part).transform).parent = parent;
							parent = next;
						}
					Transform child = Loop.FindPath(parent, rest.Substring(slash + 1), true);
					if (child == null) (child = new GameObject(rest.Substring(slash + 1)).transform).parent = parent;
					AddScripts(child.gameObject, p.Key, p.Value, go);
					Cloner.Fill(child.gameObject, 0);
				}
				Cloner.Fill(go, 0);
				return go;
			}
			finally { Loop.buildingAsset--; }
		}
	}
}
