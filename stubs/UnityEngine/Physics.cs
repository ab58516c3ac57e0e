// Stand-in for the Unity engine's physics and camera (the Unity 4 API), plain and in 2D: boxes
// on x and y, gravity for rigid bodies, trigger contacts and a character controller that solid
// boxes stop.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }

		internal bool Meets(Collider other)
		{
			return other != this && gameObject.activeInHierarchy && other.gameObject.activeInHierarchy
				&& !Physics.Ignored[gameObject.layer, other.gameObject.layer];
		}

		internal bool Overlaps(Collider other, int axis, float margin)
		{
			Bounds a = bounds, b = other.bounds;
			return Math.Abs(a.center[axis] - b.center[axis]) < a.extents[axis] + b.extents[axis] - margin;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class CharacterController : Collider
	{
		private const float Skin = 0.001f;

		public bool isGrounded;
		public Vector3 velocity;

		public void Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			transform.Translate(Sweep(0, motion.x), 0, 0);
			float dy = Sweep(1, motion.y);
			transform.Translate(0, dy, motion.z);
			isGrounded = motion.y < 0 && dy > motion.y;
			velocity = Time.deltaTime > 0 ? (transform.position - start) * (1f / Time.deltaTime) : Vector3.zero;
		}

		// How far the box may go along the axis before a solid box ahead stops it.
		private float Sweep(int axis, float distance)
		{
			foreach (Collider solid in Physics.Active<Collider>().Where(c => !c.isTrigger && c.Meets(this)))
			{
				float ahead = solid.bounds.center[axis] - bounds.center[axis];
				if (ahead * distance <= 0 || !Overlaps(solid, 1 - axis, Skin) || Overlaps(solid, axis, Skin))
					continue;
				float gap = Math.Max(0, Math.Abs(ahead) - bounds.extents[axis] - solid.bounds.extents[axis]);
				distance = distance > 0 ? Math.Min(distance, gap) : Math.Max(distance, -gap);
			}
			return distance;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly bool[,] Ignored = new bool[32, 32];
		private static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			Ignored[layer1, layer2] = Ignored[layer2, layer1] = ignore;
		}

		// The components of the type on active objects.
		internal static List<T> Active<T>() where T : Component
		{
			return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go._components.OfType<T>()).ToList();
		}

		// Moves rigid bodies, then sends OnTriggerEnter to both objects of each new trigger contact
		// that a rigid body or character controller is part of.
		internal static void Step()
		{
			foreach (Rigidbody body in Active<Rigidbody>())
			{
				if (body.isKinematic)
					continue;
				body.velocity = body.velocity + gravity * Time.deltaTime;
				body.transform.Translate(body.velocity * Time.deltaTime);
			}

			List<Collider> colliders = Active<Collider>();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || !(IsBody(a) || IsBody(b)) || !a.Meets(b)
						|| !a.Overlaps(b, 0, 0) || !a.Overlaps(b, 1, 0))
						continue;
					touching.Add((a, b));
					if (_touching.Contains((a, b)))
						continue;
					Engine.Send(a.gameObject, "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					Engine.Send(b.gameObject, "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			}
			_touching = touching;
		}

		private static bool IsBody(Collider c)
		{
			return c is CharacterController || c.GetComponent<Rigidbody>() != null;
		}
	}

	// An orthographic camera looking down the z axis.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 1.5f;
		public float farClipPlane = 1000;

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(0.5f + d.x / (2 * orthographicSize * aspect), 0.5f + d.y / (2 * orthographicSize), d.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
		}
	}
}
