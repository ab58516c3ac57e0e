/*
 * Runs a ready, set, go countdown with a sound clip. Each label grows from scale 1 to 100 while
 * fading out, on a staggered HOTween sequence. When the sequence ends, the panel hides and the
 * game starts.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class PrepareSplash : MonoBehaviour
{
    public UILabel readyLabel;
    public UILabel setLabel;
    public UILabel goLabel;

    public float ANIM_DURATION = 0.5f;

    public AudioClip Clip;

    private UIPanel _uiPanel;

    private void Awake()
    {
        _uiPanel = GetComponent<UIPanel>();
        _uiPanel.enabled = true;
    }

    public void Play()
    {
        readyLabel.enabled = true;
        setLabel.enabled = true;
        goLabel.enabled = true;

        // Each label starts from scale 1, the start value of its scale tween.
        readyLabel.transform.localScale = new Vector3(1, 1, 1);
        setLabel.transform.localScale = new Vector3(1, 1, 1);
        goLabel.transform.localScale = new Vector3(1, 1, 1);

        Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(StartGame)));

        mySequence.Insert(0, HOTween.To(readyLabel.transform, ANIM_DURATION, new TweenParms().Prop("localScale", new Vector3(100, 100, 100))));
        mySequence.Insert(0, HOTween.To(readyLabel, ANIM_DURATION, new TweenParms().Prop("alpha", 0)));

        // With ANIM_DURATION 0.5, ready runs from 0 to 0.5 and set from 0.5 to 1.0. Go starts at
        // 0.85, overlapping set, and ends at 1.35, when StartGame fires.
        mySequence.Insert(ANIM_DURATION, HOTween.To(setLabel.transform, ANIM_DURATION, new TweenParms().Prop("localScale", new Vector3(100, 100, 100))));
        mySequence.Insert(ANIM_DURATION, HOTween.To(setLabel, ANIM_DURATION, new TweenParms().Prop("alpha", 0)));

        mySequence.Insert(ANIM_DURATION * 1.7f, HOTween.To(goLabel.transform, ANIM_DURATION, new TweenParms().Prop("localScale", new Vector3(100, 100, 100))));
        mySequence.Insert(ANIM_DURATION * 1.7f, HOTween.To(goLabel, ANIM_DURATION, new TweenParms().Prop("alpha", 0)));

        mySequence.Play();

        AudioController.Play(Clip.name, 1, 0, 0);
    }

    void StartGame()
    {
        gameObject.SetActive(false);

        GameManager.Instance.StartGame();
    }
}
