// Stands in for the Unity engine (UnityEngine): Object with the engine's rules (a destroyed object
// equals null; Destroy, Instantiate as a deep copy, Find), plus the attributes and small enums the
// scripts name. Not a rebuilt engine: objects live in EngineHost's plain lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		int m_id;
		string m_name = "";
		internal bool m_destroyed;
		public HideFlags hideFlags;

		public Object()
		{
			m_id = ++s_nextId;
			EngineHost.s_objects.Add(this);
		}

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return m_name; }
		internal virtual void SetName(string value) { m_name = value; }
		public int GetInstanceID() { return m_id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_destroyed); }
		public override int GetHashCode() { return m_id; }

		static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// As in the engine, Destroy waits for the end of the frame (the end of the current or next EngineHost.Step),
		// so that a caller may go on walking its lists; DestroyImmediate acts at once.
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) EngineHost.s_pendingDestroy.Add(obj);
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineHost.DestroyNow(obj); }
		/// <summary>
		/// An empty body in this stub, unlike Unity, where the target is kept alive across scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineHost.s_objects)
			{
				if (o.m_destroyed || !type.IsInstanceOfType(o)) continue;
				GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
				if (go != null && go.activeInHierarchy) return o;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// A deep copy: a GameObject with its children and components (public and [SerializeField]
		// fields copied, references into the copied hierarchy remapped), named with "(Clone)".
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject go = comp != null ? comp.gameObject : original as GameObject;
			if (go == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var pairs = new List<Component>();
			GameObject clone = CloneTree(go, null, map, pairs);
			clone.name = go.name + "(Clone)";
			for (int i = 0; i < pairs.Count; i += 2) CopyFields(pairs[i], pairs[i + 1], map);
			clone.m_isAsset = false;
			if (clone.activeInHierarchy) EngineHost.Activate(clone, true);
			return comp != null ? map[comp] : clone;
		}

		internal virtual Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_id = ++s_nextId;
			EngineHost.s_objects.Add(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.m_isAsset = parent == null;	// silent while it is built; woken once complete
			go.m_activeSelf = src.m_activeSelf;
			go.hideFlags = src.hideFlags;
			Transform t = go.transform, st = src.transform;
			t.m_localPosition = parent == null ? st.position : st.m_localPosition;	// the copy is a root where the original is
			t.m_localRotation = parent == null ? st.rotation : st.m_localRotation;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.m_components.ToArray())
			{
				if (c is Transform) continue;
				Component n = go.AddComponentInternal(c.GetType(), false);
				if (c is Behaviour) ((Behaviour)n).m_enabled = ((Behaviour)c).m_enabled;
				map[c] = n;
				pairs.Add(c);
				pairs.Add(n);
			}
			foreach (Transform child in st.m_children.ToArray()) CloneTree(child.gameObject, t, map, pairs);
			return go;
		}

		static readonly object Skip = new object();

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour)
				&& t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					object v = CopyValue(f.GetValue(src), map, 0);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object)
			{
				Object m;
				return map.TryGetValue((Object)v, out m) ? m : v;
			}
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (depth > 8 || v is Delegate) return Skip;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), map, depth + 1);
					if (e != Skip) n.SetValue(e, i);
				}
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
				{
					object c = CopyValue(e, map, depth + 1);
					n.Add(c == Skip ? null : c);
				}
				return n;
			}
			if (!t.IsDefined(typeof(SerializableAttribute), false) || (t.Namespace ?? "").StartsWith("System")) return Skip;
			object copy;
			try { copy = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(t); }
			CopyFields(v, copy, map);
			return copy;
		}
	}

	public enum HideFlags { HideInHierarchy = 1 }
	public enum TextAnchor { MiddleCenter = 4 }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// This stub has only the one-type form. Unity also has constructors for two and three
		/// types, kept in m_Type1 and m_Type2.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
