// Stand-in for the Unity engine's player loop, plain: the host registers scenes and drives frames;
// messages go to behaviours by name, as Unity sends them.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60;

		public static TextWriter Out = Console.Out;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
		internal static readonly HashSet<Object> Doomed = new HashSet<Object>();
		internal static string PendingScene;
		internal static float Volume = 1;
		private static readonly List<(string Name, Action Build)> _scenes = new List<(string, Action)>();
		private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		private static bool _building;

		internal class Timer
		{
			public string Method;
			public IEnumerator Routine;
			public float Due;
			public float Rate;
		}

		public static void Log(string line)
		{
			Out.WriteLine(line);
		}

		// Scenes take build indexes in the order they are added.
		public static void AddScene(string name, Action build)
		{
			_scenes.RemoveAll(s => s.Name == name);
			_scenes.Add((name, build));
		}

		internal static string SceneName(int index)
		{
			return index >= 0 && index < _scenes.Count ? _scenes[index].Name : "#" + index;
		}

		// Destroys every object but those kept on load, builds the scene, then wakes it.
		public static void Load(string name)
		{
			int index = _scenes.FindIndex(s => s.Name == name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Objects.Where(go => go.transform.parent == null && !Kept.Contains(go)).ToList())
				Remove(go);
			Application.loadedLevel = index;
			Log("scene " + name);
			_building = true;
			_scenes[index].Build();
			_building = false;
			foreach (GameObject go in Objects.Where(go => go.transform.parent == null).ToList())
				AwakeTree(go);
		}

		// Takes an object out of the scene, to be cloned by Instantiate.
		public static void Prefab(GameObject go)
		{
			Objects.Remove(go);
			foreach (Transform child in go.transform._children)
				Prefab(child.gameObject);
		}

		// Runs one frame; true when it ended by loading a scene.
		public static bool Frame()
		{
			// Each frame sends FixedUpdate once, with the same delta as Update, or not at all
			// while time is paused. Unity instead runs FixedUpdate zero or more times a frame on
			// its own fixed timestep.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			ForEach(b =>
			{
				if (!b._started)
				{
					b._started = true;
					Call(b, "Start", null);
				}
			});
			if (Time.deltaTime > 0)
				ForEach(b => Call(b, "FixedUpdate", null));
			Physics.Step();
			ForEach(b => Call(b, "Update", null));
			Holoville.HOTween.HOTween.Update();
			ForEach(RunTimers);
			ForEach(b => Call(b, "LateUpdate", null));
			// Destroyed behaviours get no OnDisable or OnDestroy message here, unlike Unity, which
			// sends both.
			foreach (Object obj in Doomed.ToList())
			{
				if (obj is GameObject go)
					Remove(go);
				else if (obj is Component c)
					c.gameObject._components.Remove(c);
				obj._destroyed = true;
			}
			Doomed.Clear();
			Input.EndFrame();
			if (PendingScene == null)
				return false;
			string scene = PendingScene;
			PendingScene = null;
			Load(scene);
			return true;
		}

		// Runs OnGUI, for the host to show the screen.
		public static void ShowGUI()
		{
			ForEach(b => Call(b, "OnGUI", null));
		}

		private static void ForEach(Action<MonoBehaviour> action)
		{
			foreach (GameObject go in Objects.ToList())
			{
				foreach (MonoBehaviour b in go._components.OfType<MonoBehaviour>().ToList())
				{
					if (b.enabled && go.activeInHierarchy)
						action(b);
				}
			}
		}

		private static void Remove(GameObject go)
		{
			go._destroyed = true;
			go._components.ForEach(c => c._destroyed = true);
			go.transform.parent?._children.Remove(go.transform);
			Objects.Remove(go);
			foreach (Transform child in go.transform._children.ToList())
				Remove(child.gameObject);
		}

		// Awake goes once to each behaviour of an active object, and of its active children.
		internal static void AwakeTree(GameObject go)
		{
			if (_building || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go._components.OfType<MonoBehaviour>().Where(b => !b._awoken).ToList())
			{
				b._awoken = true;
				Call(b, "Awake", null);
			}
			foreach (Transform child in go.transform._children.ToList())
				AwakeTree(child.gameObject);
		}

		// Clones the object with its children and components; references inside the clone point
		// to the clone.
		internal static Object Instantiate(Object original, Vector3 position)
		{
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject root = Clone(source, null, clones);
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			foreach (Component c in clones.Values.OfType<Component>())
			{
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(c) is Object value && clones.TryGetValue(value, out Object clone))
							f.SetValue(c, clone);
					}
				}
			}
			AwakeTree(root);
			return clones[original];
		}

		private static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> clones)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, _active = source._active };
			clones[source] = go;
			clones[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source._components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field shallowly, so arrays and lists stay shared
				// with the original and non-serialized private fields are copied as well. Unity's
				// Instantiate copies only serialized fields and gives the clone arrays of its own.
				Component copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.gameObject = go;
				if (copy is MonoBehaviour b)
				{
					b._awoken = b._started = false;
					b._timers = new List<Timer>();
				}
				go._components.Add(copy);
				clones[c] = copy;
			}
			foreach (Transform child in source.transform._children)
				Clone(child.gameObject, go.transform, clones);
			return go;
		}

		// Sends to every behaviour of the object that has the method, passing the value where the
		// method takes one.
		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in go._components.OfType<MonoBehaviour>().Where(b => Find(b.GetType(), name) != null).ToList())
			{
				received = true;
				Call(b, name, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo method = Find(b.GetType(), name);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(b, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, the error is logged and the frame goes on.
				Log("exception: " + e.InnerException);
				return null;
			}
		}

		private static MethodInfo Find(Type type, string name)
		{
			if (!_methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				_methods[(type, name)] = method;
			}
			return method;
		}

		private static void RunTimers(MonoBehaviour b)
		{
			foreach (Timer timer in b._timers.ToList())
			{
				if (!b._timers.Contains(timer) || timer.Due > Time.time + 0.0001f)
					continue;
				if (timer.Routine != null)
				{
					Resume(b, timer);
					continue;
				}
				if (timer.Rate < 0)
					b._timers.Remove(timer);
				else
					timer.Due += timer.Rate;
				Call(b, timer.Method, null);
			}
		}

		internal static void Resume(MonoBehaviour b, Timer timer)
		{
			if (!timer.Routine.MoveNext())
				b._timers.Remove(timer);
			else
				timer.Due = Time.time + (timer.Routine.Current is WaitForSeconds wait ? wait.Seconds : 0);
		}
	}
}
