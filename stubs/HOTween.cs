// Stand-in for HOTween, the tween engine (Holoville.HOTween), written from this game's callers:
// it tweens a named field or property (Vector3 or float) of its target over time with the frame
// loop, alone or in a sequence that calls back when it ends.
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween.Plugins
{
	// Tweens only the y of a Vector3.
	public class PlugVector3Y
	{
		internal readonly float Y;

		public PlugVector3Y(float y)
		{
			Y = y;
		}
	}
}

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutSine }

	public class TweenParms
	{
		internal readonly List<(string Name, object Value)> Props = new List<(string, object)>();
		internal EaseType EaseType;

		public TweenParms Prop(string propName, object endVal)
		{
			Props.Add((propName, endVal));
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			EaseType = easeType;
			return this;
		}
	}

	public class SequenceParms
	{
		internal TweenDelegate.TweenCallback Callback;

		public SequenceParms OnComplete(TweenDelegate.TweenCallback function)
		{
			Callback = function;
			return this;
		}
	}

	public abstract class Tween
	{
		internal float Elapsed;
		internal float Duration;

		// Shows the tween as it is at the given time; true once it has ended.
		internal abstract bool Goto(float time);
	}

	public class Tweener : Tween
	{
		private readonly object _target;
		private readonly TweenParms _parms;
		private MemberInfo[] _members;
		private object[] _from;
		private object[] _to;

		internal Tweener(object target, float duration, TweenParms parms, bool from)
		{
			_target = target;
			Duration = duration;
			_parms = parms;
			if (!from)
				return;
			// From starts at the given value and ends at the current one.
			Capture();
			(_from, _to) = (_to, _from);
			Goto(0);
		}

		private void Capture()
		{
			_members = _parms.Props.Select(p => (MemberInfo)_target.GetType().GetProperty(p.Name) ?? _target.GetType().GetField(p.Name)).ToArray();
			_from = _members.Select(Get).ToArray();
			_to = _parms.Props.Select((p, i) => p.Value is PlugVector3Y plug ? new Vector3(((Vector3)_from[i]).x, plug.Y, ((Vector3)_from[i]).z)
				: p.Value is Vector3 ? p.Value : (object)Convert.ToSingle(p.Value)).ToArray();
		}

		internal override bool Goto(float time)
		{
			if (_target is UnityEngine.Object o && !o)
				return true;
			if (_members == null)
				Capture();
			float t = Duration > 0 ? Math.Min(1, time / Duration) : 1;
			if (_parms.EaseType == EaseType.EaseOutSine)
				t = Mathf.Sin(t * Mathf.PI / 2);
			for (int i = 0; i < _members.Length; i++)
			{
				object value = _from[i] is Vector3 a ? a + ((Vector3)_to[i] - a) * t : (object)((float)_from[i] + ((float)_to[i] - (float)_from[i]) * t);
				if (_members[i] is PropertyInfo p)
					p.SetValue(_target, value);
				else
					((FieldInfo)_members[i]).SetValue(_target, value);
			}
			return time >= Duration;
		}

		private object Get(MemberInfo member)
		{
			return member is PropertyInfo p ? p.GetValue(_target) : ((FieldInfo)member).GetValue(_target);
		}
	}

	// Tweens inserted at a time start then, from the values they find.
	public class Sequence : Tween
	{
		private readonly SequenceParms _parms;
		private readonly List<(float Time, Tween Tween)> _items = new List<(float, Tween)>();

		public Sequence(SequenceParms parms)
		{
			_parms = parms;
		}

		public void Append(Tween tween)
		{
			Insert(Duration, tween);
		}

		public void Insert(float time, Tween tween)
		{
			HOTween.Running.Remove(tween);
			_items.Add((time, tween));
			Duration = Math.Max(Duration, time + tween.Duration);
		}

		public void Play()
		{
			HOTween.Running.Add(this);
		}

		internal override bool Goto(float time)
		{
			foreach ((float start, Tween tween) in _items.Where(i => time >= i.Time))
				tween.Goto(time - start);
			if (time < Duration)
				return false;
			_parms.Callback?.Invoke();
			return true;
		}
	}

	public static class HOTween
	{
		internal static readonly List<Tween> Running = new List<Tween>();

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener tweener = new Tweener(target, duration, parms, false);
			Running.Add(tweener);
			return tweener;
		}

		public static Tweener From(object target, float duration, TweenParms parms)
		{
			Tweener tweener = new Tweener(target, duration, parms, true);
			Running.Add(tweener);
			return tweener;
		}

		public static void Kill()
		{
			Running.Clear();
		}

		// Called by the frame loop, on scaled time.
		internal static void Update()
		{
			foreach (Tween tween in Running.ToList())
			{
				tween.Elapsed += Time.deltaTime;
				if (tween.Goto(tween.Elapsed))
					Running.Remove(tween);
			}
		}
	}
}
