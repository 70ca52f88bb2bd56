// Stands in for the Unity engine (UnityEngine): GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with a real hierarchy (local and world position, rotation, scale) and the engine
// messages (Awake, OnEnable, OnDisable, ...) sent through EngineHost. No renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[ThreadStatic] internal static GameObject s_adding;
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset, m_dying;	// a prefab: never active in the scene, gets no messages
		Transform m_transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_transform = (Transform)AddComponentInternal(typeof(Transform), false);
		}

		public Transform transform { get { return m_transform; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!m_activeSelf || m_destroyed) return false;
				Transform p = m_transform.m_parent;
				return p == null ? !m_isAsset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (value == m_activeSelf) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (was != activeInHierarchy) EngineHost.Activate(this, !was);
		}

		public Component AddComponent(Type type) { return AddComponentInternal(type, true); }
		public T AddComponent<T>() where T : Component { return (T)AddComponentInternal(typeof(T), true); }

		internal Component AddComponentInternal(Type type, bool required)
		{
			if (required)
			{
				foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				{
					if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
				}
			}
			GameObject before = s_adding;
			s_adding = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { s_adding = before; }
			m_components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				EngineHost.s_behaviours.Add(mb);
				if (activeInHierarchy) EngineHost.Wake(mb);
			}
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			bool active = true;
			for (Transform p = m_transform.m_parent; p != null; p = p.m_parent) active &= p.gameObject.m_activeSelf;
			if (includeInactive || active) Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.m_activeSelf) return;
			foreach (Component c in go.m_components) if (c is T) list.Add((T)(object)c);
			foreach (Transform t in go.m_transform.m_children) Collect(t.gameObject, includeInactive, list);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour && !c.m_destroyed) received |= EngineHost.Send((MonoBehaviour)c, methodName, value, value != null ? 1 : 2);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		public Component() { m_gameObject = GameObject.s_adding; }

		internal override string GetName() { return m_gameObject.name; }
		internal override void SetName(string value) { m_gameObject.name = value; }
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (value == m_enabled) return;
				m_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb == null) return;
				if (!value) EngineHost.Disable(mb);
				else if (mb.m_awoken) EngineHost.Wake(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started, m_live;	// m_live: OnEnable sent, OnDisable not yet

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("StartCoroutine: routine is null");
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return EngineHost.StartRoutine(this, routine);
		}
	}

	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition = Vector3.zero;	// no scale: nothing sets one
		internal Quaternion m_localRotation = Quaternion.identity;

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Set, the world position and rotation stay.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (ReferenceEquals(value, m_parent)) return;
				for (Transform a = value; a != null; a = a.m_parent)
					if (a == this) { Debug.LogError("A transform can't be its own parent."); return; }
				Vector3 wp = position;
				Quaternion wr = rotation;
				bool was = gameObject.activeInHierarchy;
				if (m_parent != null) m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null) value.m_children.Add(this);
				position = wp;
				rotation = wr;
				if (was != gameObject.activeInHierarchy) EngineHost.Activate(gameObject, !was);
			}
		}

		public int childCount { get { return m_children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here; Unity throws a
		/// UnityException saying the transform child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return m_children[index]; }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_localPosition + m_localRotation * p;
			return m_parent == null ? v : m_parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			return Quaternion.Inverse(m_localRotation) * (v - m_localPosition);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
	}
}
