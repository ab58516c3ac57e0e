// Stand-in for NGUI, the UI kit, written from this game's callers: widgets hold what they show,
// clicks arrive as NGUI's OnClick message, and Localization reads a plain "key = value" file
// for each language. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
	public UIFont font;

	// NGUI rebuilds the label's geometry here; this stand-in draws nothing, so there is nothing to
	// rebuild.
	public void Update()
	{
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

// Starts checked; sends OnActivate to its object at its start and on each change.
public class UICheckbox : MonoBehaviour
{
	private bool _checked = true;

	public bool isChecked
	{
		get { return _checked; }
		set
		{
			_checked = value;
			SendMessage("OnActivate", value, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Start()
	{
		isChecked = _checked;
	}

	void OnClick()
	{
		isChecked = !isChecked;
	}
}

// Moves its object's local position from From to To over Duration seconds while enabled.
public class UITweener : MonoBehaviour
{
	public Vector3 From;
	public Vector3 To;
	public float Duration = 1;

	private float _factor;
	private float _direction = 1;

	public void Reset()
	{
		_factor = _direction > 0 ? 0 : 1;
		transform.localPosition = From + (To - From) * _factor;
	}

	public void Play(bool forward)
	{
		_direction = forward ? 1 : -1;
		enabled = true;
	}

	void Update()
	{
		_factor = Mathf.Clamp(_factor + _direction * Time.deltaTime / Duration, 0, 1);
		transform.localPosition = From + (To - From) * _factor;
		if (_factor == (_direction > 0 ? 1 : 0))
			enabled = false;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

// Texts of the current language, from "<language>.txt" beside the program; a key without a text
// is returned as it is.
public class Localization
{
	public static readonly Localization instance = new Localization();

	private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();
	private string _language;

	public string currentLanguage
	{
		get { return _language; }
		set
		{
			_language = value;
			_texts.Clear();
			string file = Path.Combine(AppContext.BaseDirectory, value + ".txt");
			if (!File.Exists(file))
			{
				Debug.LogWarning("No texts for the language " + value);
				return;
			}
			foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
				_texts[pair[0].Trim()] = pair[1].Trim();
		}
	}

	public static string Localize(string key)
	{
		return instance._texts.TryGetValue(key, out string text) ? text : key;
	}
}
