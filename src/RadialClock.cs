/*
 * Counts down from TotalTime in one-second steps through InvokeRepeating. It tweens a sprite's
 * fill to the remaining fraction and raises OnTimeOver when time reaches zero. AddTime shifts the
 * remaining time and restarts the ticks.
 */
using Holoville.HOTween;
using UnityEngine;

public class RadialClock : MonoBehaviour
{
    public UISprite clockFilledSprite;

    private float _currentTime;

    public float TotalTime = 60;

    public delegate void TimeOverHandler();
    public event TimeOverHandler OnTimeOver;

    public void Reset()
    {
        CancelInvoke();

        _currentTime = TotalTime;

        UpdateVisuals();

        // The first step comes one second after the reset.
        InvokeRepeating("Step", 1, 1);
    }

    public void PauseTimer()
    {
        CancelInvoke();
    }

    public void ResumeTimer()
    {
        // Cancels first, as AddTime may already have restarted the ticks.
        CancelInvoke();
        InvokeRepeating("Step", 1, 1);
    }

    public void AddTime(float amount)
    {
        CancelInvoke();

        _currentTime += amount;

        // Raising TotalTime keeps the fill fraction at most 1; for example, 55 left of 60 plus 10
        // makes both values 65.
        if (_currentTime > TotalTime)
        {
            TotalTime = _currentTime;
        }

        if(amount > 0)
            animation.Play("clock_add_time");
        else
            animation.Play("clock_remove_time");

        UpdateVisuals();

        InvokeRepeating("Step", 1, 1);
    }

    void Step()
    {
        _currentTime--;

        UpdateVisuals();

        if (_currentTime <= 0)
        {
            CancelInvoke();

            if (OnTimeOver != null)
            {
                OnTimeOver();
            }
        }
    }

    void UpdateVisuals()
    {
        HOTween.To(clockFilledSprite, 1, new TweenParms().Prop("fillAmount", _currentTime / TotalTime));
    }
}
