// Stand-in for the Unity engine's services (the Unity 4 API), plain: time, input set by the host,
// saved preferences, scenes, logging, sound and animation. What a player would see or hear is
// printed through Engine.Log.
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public enum KeyCode { None, Space, UpArrow, Mouse0 }

	// Keys and the mouse's buttons are pressed and released by the host; down and up hold for one
	// frame.
	public static class Input
	{
		public static Vector3 acceleration;
		private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> _up = new HashSet<KeyCode>();

		public static void Press(KeyCode key)
		{
			_held.Add(key);
			_down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			_held.Remove(key);
			_up.Add(key);
		}

		internal static void EndFrame()
		{
			_down.Clear();
			_up.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return _held.Contains(KeyCode.Mouse0 + button); }
	}

	// Kept in a "key=value" file at Path, read again whenever Path changes.
	public static class PlayerPrefs
	{
		public static string Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "wordgame", "playerprefs.txt");
		private static Dictionary<string, int> _values;
		private static string _loadedPath;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (_loadedPath != Path)
				{
					_loadedPath = Path;
					_values = File.Exists(Path)
						? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture))
						: new Dictionary<string, int>();
				}
				return _values;
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
			File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }

		// The scene is loaded at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.PendingScene = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Engine.SceneName(index));
		}

		public static void OpenURL(string url)
		{
			Engine.Log("url " + url);
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void LogWarning(object message) { Engine.Log("warning: " + message); }
		public static void LogError(object message) { Engine.Log("error: " + message); }
	}

	// Only called from OnGUI, which the host runs when it shows the screen.
	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Engine.Log(string.Format(CultureInfo.InvariantCulture, "gui ({0}, {1}) {2}", position.x, position.y, text));
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null && Engine.Volume > 0)
				Engine.Log("sound " + clip.name);
		}

		public void PlayDelayed(float delay)
		{
			Invoke("Play", delay);
		}
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// Playing a clip makes it the animation's clip, playing for its length in game time.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public AnimationClip[] clips = new AnimationClip[0];
		private float _end;

		public bool isPlaying { get { return _end - Time.time > 0.001f; } }

		public void Play(string name)
		{
			AnimationClip found = Array.Find(clips, c => c.name == name);
			if (found == null)
			{
				Debug.LogWarning("The animation " + name + " could not be found");
				return;
			}
			clip = found;
			_end = Time.time + clip.length;
		}
	}
}
