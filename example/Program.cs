// Does Unity's part for the game: loads its scenes, runs the frame loop at 1/60 s and reads
// typed commands from standard input (see README.md). Run with --debug for a development build.
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		// Set before Start because the scene builders read DebugBuild while building each scene,
		// the main menu included.
		Scenes.DebugBuild = args.Contains("--debug");
		Start();
		string line;
		// ReadLine returns null at end of input, so a piped command file runs line by line until
		// it is used up; Run catches its own exceptions, so one bad line never ends the loop.
		while ((line = Console.ReadLine()) != null)
			Run(line);
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		Scenes.Register();
		Run("load MainMenu");
	}

	public static void Run(string command)
	{
		// Trim first, then split once: "click Level1Button" gives command "click" and argument
		// "Level1Button", and a bare "show" gives one word and an empty argument.
		string[] words = command.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			switch (words[0])
			{
				case "load":
					Engine.Load(arg);
					// One frame after loading lets the new scene start before the next command
					// looks at it.
					Engine.Frame();
					break;
				case "click":
					// Inactive objects cannot be clicked; if names repeat, the first match in
					// Engine.Objects wins.
					GameObject target = Engine.Objects.FirstOrDefault(go => go.name == arg && go.activeInHierarchy);
					if (target == null)
						Engine.Log("nothing shown is called " + arg);
					else
						target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					Step();
					break;
				case "press":
				case "release":
					// Case is ignored, so "space" parses as Space, and "mouse" means Mouse0; an
					// unknown key name throws ArgumentException, which is reported below.
					KeyCode key = Enum.Parse<KeyCode>(arg == "mouse" ? "Mouse0" : arg, true);
					if (words[0] == "press")
						Input.Press(key);
					else
						Input.Release(key);
					Step();
					break;
				case "tilt":
					Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0);
					break;
				case "wait":
					// With a frame time of 1/60, "wait 1" runs frames at t = 0, 1/60 … 59/60, 60
					// in all; the 0.001 margin keeps rounding in the summed t from adding a 61st,
					// and "wait 0" runs none.
					for (float t = 0; t < float.Parse(arg, CultureInfo.InvariantCulture) - 0.001f; t += Engine.FrameTime)
						Engine.Frame();
					break;
				case "show":
					Show();
					break;
				case "":
					break;
				default:
					Engine.Log("commands: load SCENE, click OBJECT, press KEY, release KEY, tilt X, wait SECONDS, show");
					break;
			}
		}
		catch (Exception e)
		{
			// Bad arguments show only the parse message; any other exception, such as one thrown
			// by scene code, is shown in full.
			Engine.Log("exception: " + (e is FormatException || e is ArgumentException ? e.Message : e.ToString()));
		}
	}

	// A frame that loads a scene is followed by the new scene's first, which starts it.
	private static void Step()
	{
		if (Engine.Frame())
			Engine.Frame();
	}

	// Each shown object with its position and what it shows, then what OnGUI draws.
	private static void Show()
	{
		foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy))
		{
			string shown = "";
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && label.alpha > 0)
				shown += " \"" + label.text + "\"";
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && sprite.alpha > 0)
				shown += " sprite " + sprite.spriteName + (sprite.fillAmount < 1 ? " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "");
			tk2dTextMesh textMesh = go.GetComponent<tk2dTextMesh>();
			if (textMesh != null)
				shown += " text " + textMesh.ShownText;
			tk2dAnimatedSprite animated = go.GetComponent<tk2dAnimatedSprite>();
			if (animated != null)
				shown += " playing " + animated.CurrentClip.name;
			Animation animation = go.GetComponent<Animation>();
			if (animation != null && animation.isPlaying)
				shown += " animating " + animation.clip.name;
			UICheckbox checkbox = go.GetComponent<UICheckbox>();
			if (checkbox != null)
				shown += checkbox.isChecked ? " checked" : " unchecked";
			if (go.GetComponent<UIButton>() != null)
				shown += " [button]";
			// Objects that show nothing, such as empty parents, are left out.
			if (shown != "")
				Engine.Log(go.name + " " + go.transform.position + shown);
		}
		Engine.ShowGUI();
	}
}
