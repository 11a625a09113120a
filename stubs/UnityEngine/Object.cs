// Stand-in for Unity 4's engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public string name { get { return this is Component c ? c.gameObject.name : objName; } set { if (this is Component c) c.gameObject.name = value; else objName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object exists) { return Alive(exists); }
		public static bool operator ==(Object x, Object y) { if (!Alive(x) && !Alive(y)) return true; return ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }

		/// <summary>
		/// Unlike Unity, which delays destruction to the end of the frame and calls OnDisable and
		/// OnDestroy, this stub marks the object dead at once and sends no message.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!Alive(obj)) return;
			// Destroying a Transform here removes its whole GameObject tree, whereas Unity refuses
			// to destroy a Transform component.
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Transform t) t.gameObject.DestroyTree();
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) { Object o = (Object)original.MemberwiseClone(); return o; }
			var map = new Dictionary<Object, Object>();
			// The copy keeps the source's name, unlike Unity, which appends (Clone) to the name of
			// an instantiated object.
			GameObject copy = src.CopyTree(null, map);
			foreach (var c in map.Values.OfType<Component>().ToList())
				foreach (var f in Engine.Fields(c.GetType()))
					if (f.GetValue(c) is Object v && map.TryGetValue(v, out var nv)) f.SetValue(c, nv);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.transform.parent = null;
			copy.Enter();
			return original is Component oc ? map[oc] : copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public class ScriptableObject : Object { }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene, awoken;
		bool active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (scene) { inScene = true; awoken = !Engine.building; Engine.Scene.Add(this); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			// Deactivating sends no OnDisable here, unlike Unity.
			active = value;
			if (inScene && value && activeInHierarchy) foreach (var g in transform.Tree()) g.Wake();
		}

		public bool CompareTag(string tag) { return this.tag == tag; }
		public static GameObject Find(string name)
		{
			return Engine.Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return transform.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// as the inspector serializes them: public arrays, lists, strings and curves are never null
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType == typeof(string) || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType));
				else if (f.FieldType == typeof(AnimationCurve) && f.GetValue(c) == null) f.SetValue(c, new AnimationCurve());
			components.Add(c);
			if (inScene && activeInHierarchy) Engine.Send(c, "Awake");
			if (inScene && activeInHierarchy && c is Behaviour b && b.enabled) Engine.Send(c, "OnEnable");
			return c;
		}

		internal void Wake()
		{
			if (Engine.building || !activeInHierarchy) return;
			bool first = !awoken; awoken = true;
			foreach (var c in components.ToList()) { if (first) Engine.Send(c, "Awake"); if (c is Behaviour b && b.enabled) Engine.Send(c, "OnEnable"); }
		}

		internal void Enter() { foreach (var g in transform.Tree()) { g.inScene = true; Engine.Scene.Add(g); } foreach (var g in transform.Tree()) g.Wake(); }

		internal void DestroyTree() { foreach (var g in transform.Tree().ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; Engine.Scene.Remove(g); } if (transform.parent != null) transform.parent.children.Remove(transform); }

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			var g = (GameObject)Copy();
			map[this] = g;
			g.destroyed = false; g.inScene = false; g.awoken = false;
			g.components = new List<Component>();
			foreach (var c in components)
			{
				var n = (Component)c.Copy();
				n.gameObject = g;
				map[c] = n;
				g.components.Add(n);
			}
			var t = g.transform;
			t.children = new List<Transform>();
			t.parentT = parent;
			if (parent != null) parent.children.Add(t);
			foreach (var ch in transform.children) ch.gameObject.CopyTree(t, map);
			return g;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public Animation animation { get { return go.GetComponent<Animation>(); } }
		public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public ParticleEmitter particleEmitter { get { return go.GetComponent<ParticleEmitter>(); } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string tag) { return go.tag == tag; }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			// Setting false sends no OnDisable in this stub, unlike Unity.
			set { if (on == value) return; on = value; if (value && go != null && go.inScene && go.activeInHierarchy) Engine.Send(this, "OnEnable"); }
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.Invokes.Add(new Engine.Call { who = this, method = methodName, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invokes.Add(new Engine.Call { who = this, method = methodName, at = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke() { Engine.Invokes.RemoveAll(c => c.who == this); }
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { who = this, it = routine };
			if (Engine.Step(r)) Engine.Routines.Add(r);
			return new Coroutine();
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		internal IEnumerable<GameObject> Tree() { yield return gameObject; foreach (var c in children.ToList()) foreach (var g in c.Tree()) yield return g; }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale = new Vector3(1, 1, 1); // kept only, no rendering
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 position
		{
			// Parent scale is left out of the world position here, whereas Unity applies it.
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		/// <summary>
		/// Setting up turns the current rotation by the smallest arc, so yaw is kept; Unity's
		/// setter instead sets rotation to FromToRotation(Vector3.up, value), which drops it.
		/// </summary>
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } set { rotation = Quaternion.FromToRotation(up, value) * rotation; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z, Space relativeTo) { var v = new Vector3(x, y, z); if (relativeTo == Space.World) position = position + v; else Translate(v); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation; else Rotate(xAngle, yAngle, zAngle);
		}
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		/// <summary>
		/// Only direct children are matched, by exact name; Unity also accepts a path with slashes.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public Transform FindChild(string name) { return Find(name); }
	}
}
