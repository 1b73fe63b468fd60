// Stand-in for Unity's object model: Object (with Unity's == on destroyed objects), GameObject,
// Component, Behaviour, MonoBehaviour and Transform, with messages, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Object's ==, != and bool conversion treat a destroyed object as null, as Unity does, and
	/// Destroy only queues the object for Engine to mark at the end of the frame. A GameObject adds
	/// itself to Engine.objects when built and keeps its Transform as its first component, which
	/// transform relies on. Instantiate clones in two passes: CloneTree makes every object and
	/// component and records each old-to-new pair, then CopyFields copies values, using that map to
	/// point references at the copies.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// Clones a GameObject (or a component's GameObject) with its children and components;
		/// references inside the copy point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType(), false);
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// A script's private fields stay at their defaults, even those Unity would serialize
			// and copy; other components get every field, private ones included.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || !(from is MonoBehaviour))
						f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		/// Marks the object; it goes at the end of the frame.
		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Light light { get { return owner.light; } }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null); }
		public void SendMessageUpwards(string methodName, object value)
		{
			List<GameObject> targets = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) targets.Add(t.gameObject);
			Engine.Send(targets, methodName, value, value != null, SendMessageOptions.RequireReceiver);
		}
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			List<GameObject> targets = new List<GameObject>();
			owner.transform.Collect(targets);
			Engine.Send(targets, methodName, value, true, options);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Setting this only flips the flag; OnEnable and OnDisable, which Unity would call, are
		/// not.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Engine.Print(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public sealed class GameObject : Object
	{
		string objectTag = "Untagged";
		bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform), false);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return AddComponent(type, true); }

		/// As Unity's serializer does, a fresh script's public arrays left null become empty and its
		/// public strings left null become "", and a [RequireComponent] type is added with it.
		internal Component AddComponent(Type type, bool fresh)
		{
			if (fresh)
				foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
					if (GetComponent(need.type) == null) AddComponent(need.type, true);
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (fresh && c is MonoBehaviour)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue(c) == null && f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.GetValue(c) == null && f.FieldType == typeof(string)) f.SetValue(c, "");
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponents(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			return found.ToArray();
		}

		/// <summary>
		/// Only a plain name is matched; a path with slashes, which Unity's Find accepts, finds
		/// nothing here.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && !go.destroyed && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }
		void SendMessage(string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			Engine.Send(new List<GameObject> { this }, methodName, value, hasValue, options);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			// World position and rotation are kept, as in Unity, but localScale is left as it was,
			// so world scale changes under a scaled parent, unlike Unity.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion localRotation { get { return localRot; } set { localRot = value.Normalized(); } }

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		/// A point of this object's space in the world, as the colliders need.
		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		internal Vector3 Scaled(Vector3 size) { Vector3 s = lossyScale; return new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)); }

		/// <summary>
		/// Only direct children are searched, by exact name; Unity's Find also follows paths down
		/// to deeper children.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }

		internal void Collect(List<GameObject> into)
		{
			into.Add(gameObject);
			foreach (Transform child in children) child.Collect(into);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
