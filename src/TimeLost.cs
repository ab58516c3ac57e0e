/*
 * Animates a spawned popup: over half a second it rises and grows to 1.1, then it shrinks almost
 * to nothing in 0.3 seconds and destroys its own object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TimeLost : MonoBehaviour
{
    void Start()
    {
        Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(AutoDestroy)));

        // Rises 50 units above where it was spawned.
        mySequence.Insert(0, HOTween.To(transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(transform.localPosition.x, transform.localPosition.y + 50, transform.localPosition.z))));
        mySequence.Insert(0, HOTween.To(transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f))));

        // Total life is 0.8 seconds, since the shrink starts at 0.5, when the rise ends.
        mySequence.Insert(0.5f, HOTween.To(transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(0.001f, 0.001f, 0.001f))));

        mySequence.Play();
    }

    void AutoDestroy()
    {
        Destroy(gameObject);
    }
}
