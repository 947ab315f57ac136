// Stand-in for the Unity engine: objects, game objects, components, renderers, materials and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool dead { get { return destroyed; } }
		/// <summary>A destroyed object's engine members throw, as in Unity.</summary>
		internal void checkAlive() {
			if (dead) throw new MissingReferenceException("This " + GetType().Name + " is destroyed; its engine members no longer answer.");
		}

		static bool isNull(Object o) { return ReferenceEquals(o, null) || o.dead; }
		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = isNull(a), bNull = isNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !isNull(o); }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && isNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Clones the whole GameObject with its children and returns the same kind of object it was given.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.clone();
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject) return copy;
			return copy.comps[source.comps.IndexOf((Component)original)];
		}
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		public static Object FindObjectOfType(Type type) {
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		/// <summary>Live scene objects only, in the order they were made, in an array of the asked type.</summary>
		public static Object[] FindObjectsOfType(Type type) {
			IEnumerable<Object> pool = type == typeof(GameObject) ? Engine.objects : Engine.components;
			// The array keeps creation order, whereas Unity's makes no promise of order.
			Object[] found = pool.Where(o => !o.dead && type.IsInstanceOfType(o)).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> comps = new List<Component>();
		internal bool inScene;
		internal Transform ownTransform;
		public Transform transform { get { checkAlive(); return ownTransform; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			if (inScene) Engine.objects.Add(this);
			ownTransform = AddComponent<Transform>();
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) {
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
			return type == null ? null : AddComponent(type);
		}
		/// <summary>Public array and List fields start as empty instances, as Unity's serialiser leaves them.</summary>
		public Component AddComponent(Type type) {
			// No Awake or OnEnable runs on adding, unlike Unity, which calls Awake at once.
			Component c = (Component)Activator.CreateInstance(type, true);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Type ft = f.FieldType;
				if (f.GetValue(c) != null) continue;
				if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
			}
			attach(c);
			return c;
		}
		void attach(Component c) {
			c.attachedTo = this;
			comps.Add(c);
			if (inScene) Engine.components.Add(c);
		}
		internal GameObject clone() {
			GameObject copy = new GameObject(name) { tag = tag };
			copy.transform.localScale = transform.localScale;
			foreach (Component c in comps)
				if (!(c is Transform)) copy.attach(c.copy());
			foreach (Transform child in transform.children.ToList()) {
				GameObject kid = child.gameObject.clone();
				kid.transform.parent = copy.transform;
				kid.transform.local = child.local;
				kid.transform.rotation = child.rotation;
			}
			return copy;
		}

		public T GetComponent<T>() where T : Component {
			checkAlive();
			return comps.OfType<T>().FirstOrDefault();
		}
		/// <summary>Looks on this object first, then down its children.</summary>
		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (ReferenceEquals(found, null)) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => !g.dead && g.tag == tag); }
	}

	public class Component : Object {
		internal GameObject attachedTo;
		public GameObject gameObject { get { checkAlive(); return attachedTo; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		internal override bool dead { get { return destroyed || attachedTo.dead; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		/// <summary>A copy with the same field values, for Instantiate.</summary>
		internal virtual Component copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		internal Vector3 local;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>World position; a child keeps its place relative to its parent.</summary>
		public Vector3 position {
			// The parent's rotation and scale are not applied to the local offset, unlike Unity's.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Adds to the stored Euler angles instead of composing the rotation about the object's own
		/// axes as Unity does.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { rotation.eulerAngles = rotation.eulerAngles + eulerAngles; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal override Component copy() {
			MonoBehaviour c = (MonoBehaviour)base.copy();
			c.started = false;
			return c;
		}
		/// <summary>Runs at once up to the first yield; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			checkAlive();
			return Engine.startCoroutine(this, routine);
		}
		/// <summary>Ends the coroutines that this behaviour started.</summary>
		public void StopAllCoroutines() { Engine.stopCoroutines(this); }
		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	/// <summary>Thrown by the engine members of a destroyed object.</summary>
	public class MissingReferenceException : SystemException {
		public MissingReferenceException(string message) : base(message) { }
	}

	public class YieldInstruction { }

	/// <summary>
	/// Yielding one waits a single frame here, unlike Unity, which waits for that coroutine to end.
	/// </summary>
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Pickable box of the object's scale around its position, for the mouse messages.</summary>
	public class BoxCollider : Component { }

	public class Renderer : Component {
		public bool enabled = true;
		Material shared;
		bool own;
		/// <summary>Its own instance: the first read after a set copies the material.</summary>
		public Material material {
			get {
				if (!own && shared != null) shared = new Material(shared);
				own = true;
				return shared;
			}
			set { shared = value; own = false; }
		}
		internal override Component copy() {
			Renderer c = (Renderer)base.copy();
			c.own = false;
			return c;
		}
	}

	public class ParticleRenderer : Renderer { }

	public class ParticleAnimator : Component {
		public Color[] colorAnimation;
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		/// <summary>
		/// Unity's Material has no constructor without a shader.
		/// </summary>
		public Material() { }
		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}
