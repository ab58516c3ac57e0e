using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TimeLost : MonoBehaviour
{
    void Start()
    {
        Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(AutoDestroy)));

        // Target is built from world position but set as local position.
        mySequence.Insert(0, HOTween.To(transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(transform.position.x, transform.position.y + 50, transform.position.z))));
        mySequence.Insert(0, HOTween.To(transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f))));

        // Shrinks almost to zero after the rise, then the object destroys itself at 0.8 seconds.
        mySequence.Insert(0.5f, HOTween.To(transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(0.001f, 0.001f, 0.001f))));

        mySequence.Play();
    }

    void AutoDestroy()
    {
        Destroy(gameObject);
    }
}
