// Stand-in for the Unity engine's scene objects (UnityEngine): objects, components, transforms,
// behaviours with coroutines and SendMessage. Not Unity: no rendering, physics or editor; the frame
// loop, scene loading and input live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal virtual bool IsGone => destroyed;
		public virtual string name { get; set; }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.IsGone, bGone = (object)b == null || b.IsGone;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type type) { m_Type0 = type; }
	}

	public sealed class GameObject : Object
	{
		string objectName;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			objectName = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Register(this);
		}

		public override string name { get { return objectName; } set { objectName = value; } }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes. Unity also sends OnDisable or OnEnable to the object's
		/// behaviours, and this stub never does.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// The new component gets no immediate Awake or OnEnable call, unlike in Unity. A
		/// MonoBehaviour's Start only comes from a later Engine.Step.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.m_Type0) == null)
					AddComponent(need.m_Type0);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the named method, any visibility, on every behaviour; one returning
		/// IEnumerator is started as a coroutine. No receiver logs an error, as Unity does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				{
					MethodInfo method = Engine.FindMethod(behaviour.GetType(), methodName, value != null);
					if (method == null) continue;
					received = true;
					object[] args = method.GetParameters().Length == 0 ? new object[0] : new[] { value };
					object result = Engine.Invoke(behaviour, method, args);
					if (result is IEnumerator routine)
						behaviour.StartCoroutine(routine);
				}
			if (!received)
				Engine.Error("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that was never defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool IsGone => destroyed || gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	/// <summary>Position and scale, no rotation: world = parent world + parent lossy scale × local.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 offset = value - parentTransform.position, scale = parentTransform.lossyScale;
				localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
			}
		}
		static float Divide(float length, float scale) { return scale == 0 ? 0 : length / scale; }

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		/// <summary>
		/// The coroutine starts even on an inactive object, and its first step runs at once. Unity
		/// refuses to start a coroutine there and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(routine); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(scale, center), Vector3.Scale(scale, size));
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, because no clip ever ends here. In Unity it turns false
		/// when the clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
	public class Animator : Behaviour { }
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}
	public class Sprite : Object { }

	/// <summary>An orthographic camera at the origin: 100 pixels a world unit, the screen's centre on
	/// the world origin.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// This is one fixed camera that belongs to no scene. In Unity, main is the enabled camera
		/// tagged MainCamera, or null when there is none.
		/// </summary>
		public static Camera main { get; } = new Camera();
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * 100 + Screen.width / 2f, p.y * 100 + Screen.height / 2f, p.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3((p.x - Screen.width / 2f) / 100, (p.y - Screen.height / 2f) / 100, p.z); }
	}
}
