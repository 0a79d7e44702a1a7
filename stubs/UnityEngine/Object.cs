// Stand-in for the Unity engine's object model (not Unity): Object, GameObject, components and Transform,
// with only what the game's scripts and the example call. The frame loop that drives them is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !(o == null); }
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction takes effect at once here: every component below is flagged and the object
		/// is unparented, so == null is true right away, whereas Unity delays Destroy until after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Component c in go.GetComponentsInChildren<Component>(true)) c.destroyed = c.gameObject.destroyed = true;
				go.transform.parent = null;
			}
			else
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		// A deep copy of a GameObject's hierarchy; references into that hierarchy point at the copy.
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be passed: a component throws InvalidCastException in this
			// stub, while Unity copies the component's whole GameObject and returns the copied
			// component. Every field is copied here, while Unity copies only serialized fields.
			GameObject copy = Copy((GameObject)original, null, map);
			foreach (Object c in map.Values)
				for (Type t = c is Component ? c.GetType() : typeof(Component); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object v = f.GetValue(c) as Object;
						if (!(v is null) && map.ContainsKey(v)) f.SetValue(c, map[v]);
					}
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(from.name) { self = from.self };
			go.components.Clear();
			map[from] = go;
			foreach (Component c in from.components)
			{
				var nc = (Component)c.MemberwiseClone();
				nc.gameObject = go;
				if (nc is MonoBehaviour) ((MonoBehaviour)nc).awoken = ((MonoBehaviour)nc).started = false;
				go.components.Add(nc);
				map[c] = nc;
			}
			go.transform = (Transform)map[from.transform];
			go.transform.children = new List<Transform>();
			go.transform.mParent = null;
			if (parent != null) go.transform.parent = parent;
			foreach (Transform child in from.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active
		{
			get { return activeInHierarchy; }
			set { self = value; Engine.Wake(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Component t in GetComponentsInChildren<Transform>(true)) t.gameObject.self = state;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			var found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				foreach (Component c in components) if (c is T) found.Add((T)c);
				foreach (Transform child in transform.children.ToArray()) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
		}

		// Finds an active object by its name, or by the names of its last parents too ("row/collectButton").
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			foreach (GameObject root in Engine.roots.ToArray())
				foreach (Transform t in root.GetComponentsInChildren<Transform>())
				{
					Transform p = t;
					int i = names.Length - 1;
					while (i >= 0 && p != null && p.name == names[i]) { p = p.parent; i--; }
					if (i < 0) return t.gameObject;
				}
			return null;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				mParent = value;
				if (value != null) value.children.Add(this);
				else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
			}
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		/// <summary>
		/// This stub has no rotation, so position is the parent's position plus the offset scaled
		/// by the parent's lossy scale; Unity also rotates the offset by the parent's rotation.
		/// </summary>
		public Vector3 position { get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}
}
