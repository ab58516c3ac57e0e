/*
 * When its checkbox fires OnActivate, unmutes all audio if checked and mutes it all otherwise.
 */
using UnityEngine;

public class ToggleMusicButton : MonoBehaviour
{
    private UICheckbox _checkBox;

    void Awake()
    {
        _checkBox = gameObject.GetComponent<UICheckbox>();
    }

    void OnActivate()
    {
        if(_checkBox.isChecked)
            AudioManager.UnMuteEverything();
        else
            AudioManager.MuteEverything();      
    }
}
