// Stand-in for Unity's Instantiate: clones a GameObject hierarchy with its components, copying their
// serialized field values (references to objects inside the hierarchy point to the clones), then
// activates the clone (Awake/OnEnable). Also fills placeholder prefabs' null reference fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(Object).Assembly;

		/// <summary>name: a scene's object keeps its own name, already set when its scripts wake.</summary>
		internal static Object Clone(Object original, string name = null)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject g = original as GameObject;
			Component c = original as Component;
			if (g == null && c == null)
			{
				Type ot = original.GetType();
				Object copy = (Object)(ot.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(ot, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ot));
				CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject src = g ?? c.gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CreateTree(src, null, map);
			root.name = name ?? src.name + "(Clone)";
			foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
				if (p.Key is Component) CopyComponent((Component)p.Key, (Component)p.Value, map);
			if (src.activeSelf) root.SetActive(true);
			return g != null ? root : (Object)map[c];
		}

		static GameObject CreateTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.activeFlag = parent != null && src.activeSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			if (parent != null) dst.transform.parent = parent;
			map[src] = dst;
			foreach (Component c in src.components)
			{
				if (!c.IsAlive) continue;
				if (c is Transform) { map[c] = dst.transform; continue; }
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = dst;
				dst.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children) if (t.gameObject.IsAlive) CreateTree(t.gameObject, dst.transform, map);
			return dst;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
		{
			Transform ts = src as Transform;
			if (ts != null)
			{
				Transform td = (Transform)dst;
				td.localPosition = ts.localPosition; td.localRotation = ts.localRotation; td.localScale = ts.localScale;
				return;
			}
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
			CopyFields(src, dst, map, 0);
		}

		static bool IsCore(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);
		}

		// Unity's rule for the game's scripts: public or [SerializeField], not readonly, of a serializable
		// type. Fields of the stand-ins in this assembly (plug-ins, holders) are all copied ("loose").
		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsNotSerialized) return false;
			bool loose = f.DeclaringType.Assembly == engine;
			if (!loose && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))) return false;
			return SerializableType(f.FieldType, loose);
		}

		static bool SerializableType(Type t, bool loose)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), loose);
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && SerializableType(t.GetGenericArguments()[0], loose);
			return t.IsClass && !t.IsAbstract && (loose || t.IsSerializable) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && !IsCore(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (depth > 7 || v is Delegate) return v;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return n;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(vt);
				foreach (object o in (IList)v) n.Add(CopyValue(o, map, depth + 1));
				return n;
			}
			if (!SerializableType(vt, vt.Assembly == engine) || vt.IsGenericType
				|| vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return v;
			object copy = Activator.CreateInstance(vt, true);
			for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (!f.IsStatic && !f.IsNotSerialized && SerializableType(f.FieldType, t.Assembly == engine))
						f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
			return copy;
		}

		/// <summary>Gives each null serialized GameObject/Component field of the game's scripts a blank child
		/// (lists, arrays and strings become empty, as Unity's loader leaves them).</summary>
		static Transform Named(Transform t, string name)
		{
			foreach (Transform c in t.children)
			{
				if (c.name == name) return c;
				Transform d = Named(c, name);
				if (d != null) return d;
			}
			return null;
		}

		internal static readonly HashSet<FieldInfo> leftEmpty = new HashSet<FieldInfo>();

		internal static void Fill(GameObject go, int depth)
		{
			if (depth >= 3) return;
			foreach (Component c in go.components.ToArray())
			{
				// Of the plug-ins' own, a progress bar's widgets are objects of the prefab.
				if (c.GetType().Assembly == engine && !(c is UIProgressBar)) continue;
				for (Type t = c.GetType(); t != null && !IsCore(t); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Fields))
					{
						Type ft = f.FieldType;
						// A sized array's empty slots are the prefab's objects too: children named field + index.
						if (IsSerialized(f) && ft.IsArray && f.GetValue(c) is Array slots && Reference(ft.GetElementType()))
							for (int i = 0; i < slots.Length; i++)
								if (slots.GetValue(i) == null) slots.SetValue(Child(go, f.Name + i, ft.GetElementType(), depth), i);
						if (!IsSerialized(f) || f.GetValue(c) != null || leftEmpty.Contains(f)) continue;
						if (ft == typeof(string)) { f.SetValue(c, ""); continue; }
						if (ft.IsArray) { f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
						if (ft.IsGenericType) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
						if (ft != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract || IsCore(ft))) continue;
						// A script listed beside it on the same object is the one it refers to.
						// (or one on an object above it: a row's reference to the panel it sits in).
						Component same = null;
						for (Transform up = go.transform; same == null && up != null && ft.Assembly != engine; up = up.parent) same = up.gameObject.GetComponent(ft);
						if (same != null && same != c) { f.SetValue(c, same); continue; }
						// An object a prefabs.txt line put inside the asset under the field's name is the one.
						f.SetValue(c, Child(go, f.Name, ft, depth));
					}
			}
		}

		static bool Reference(Type t)
		{
			return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !IsCore(t));
		}

		// The object a prefabs.txt line put inside the asset under that name, or a blank child of it.
		static object Child(GameObject go, string name, Type ft, int depth)
		{
			Transform named = Named(go.transform, name);
			GameObject child = named != null ? named.gameObject : new GameObject(name);
			if (named == null) child.transform.parent = go.transform;
			object value = ft == typeof(GameObject) ? child : ft == typeof(Transform) ? child.transform : (object)(child.GetComponent(ft) ?? child.AddComponent(ft));
			Fill(child, depth + 1);
			return value;
		}
	}
}
