// Stand-in for the Unity engine (the Unity 4 API), plain: objects, components and behaviours as
// this game's code uses them. Engine.cs runs them frame by frame; nothing is drawn.
using System.Collections;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored in this stub. Unity adds the required component when the attributed
		/// one is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class Object
	{
		public string name;
		internal bool _destroyed;

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o._destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return (!a || !b) ? !a && !b : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is dropped, where Unity applies it to the clone.
			return Engine.Instantiate(original, position);
		}

		public static void Destroy(Object obj)
		{
			Engine.Doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Engine.Kept.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool _active = true;
		internal readonly List<Component> _components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return _active && !_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			if (component is MonoBehaviour)
				Engine.AwakeTree(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			_active = value;
			Engine.AwakeTree(this);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Engine.Objects.Where(go => go.activeInHierarchy && go.CompareTag(tag)).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Engine.Send(this, methodName, value, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.Send(this, methodName, null, options);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return gameObject._components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			// Inactive children are searched too, where Unity's default skips inactive objects.
			return GetComponent<T>() ?? transform._children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, options);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				_parent?._children.Remove(this);
				_parent = value;
				value?._children.Add(this);
				position = world;
			}
		}

		// No rotation or scale is inherited: a child sits at its parent's position plus its own.
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing this sends no OnEnable or OnDisable message, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;
		internal List<Engine.Timer> _timers = new List<Engine.Timer>();

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			_timers.Add(new Engine.Timer { Method = methodName, Due = Time.time + time, Rate = repeatRate });
		}

		public void CancelInvoke()
		{
			_timers.RemoveAll(t => t.Routine == null);
		}

		public void CancelInvoke(string methodName)
		{
			_timers.RemoveAll(t => t.Routine == null && t.Method == methodName);
		}

		// Runs at once up to the first yield, then on from the frame loop.
		public void StartCoroutine(string methodName)
		{
			Engine.Timer timer = new Engine.Timer { Routine = (IEnumerator)Engine.Call(this, methodName, null) };
			_timers.Add(timer);
			Engine.Resume(this, timer);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}
}
