/*
 * Shows a localized stage-of-total label and a splash for a stage. The splash grows from scale 1
 * to 100 over ANIM_DURATION, fading in over the first half and out over the second. It is then
 * hidden and OnAnimEnded is raised. TotalStages must be set before StartAnimation, since it feeds
 * the label.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class StageIndicator : MonoBehaviour
{
    public UILabel currentStage;
    public UILabel splash;

    public string StageText;
    public string SplashText;

    public int TotalStages
    {
        set { _totalStages = value; }
    }

    public delegate void AnimEndedHandler();
    public event AnimEndedHandler OnAnimEnded;

    public float ANIM_DURATION = 2;

    private int _totalStages;

    private UIPanel _uiPanel;

    void Awake()
    {
        _uiPanel = GetComponent<UIPanel>();
        _uiPanel.enabled = true;

        splash.enabled = false;
    }

    void Start()
    {
        currentStage.text = string.Empty;
    }

    public void StartAnimation(int stage)
    {
        // StageText takes the stage and the total as arguments 0 and 1; SplashText takes only the
        // stage.
        currentStage.text = string.Format(Localization.Localize(StageText), stage, _totalStages);

        splash.enabled = true;

        splash.text = string.Format(Localization.Localize(SplashText),stage);
        splash.transform.localScale = new Vector3(1, 1, 1);
        splash.alpha = 0;

        Sequence mySequence = new Sequence(new SequenceParms().OnComplete(new TweenDelegate.TweenCallback(OnAnimEnd)));

        mySequence.Insert(0, HOTween.To(splash.transform, ANIM_DURATION, new TweenParms().Prop("localScale", new Vector3(100, 100, 100))));
        mySequence.Insert(0, HOTween.To(splash, ANIM_DURATION / 2, new TweenParms().Prop("alpha", 1)));

        // With the default of 2, the fade-in runs from 0 to 1 second and the fade-out from 1 to 2.
        mySequence.Insert(ANIM_DURATION / 2, HOTween.To(splash, ANIM_DURATION / 2, new TweenParms().Prop("alpha", 0)));

        mySequence.Play();
    }

    void OnAnimEnd()
    {
        if (OnAnimEnded != null)
        {
            OnAnimEnded();
        }

        splash.enabled = false;
    }
}
