/*
 * Kills all running HOTween tweens when this object wakes.
 */
using UnityEngine;
using Holoville.HOTween;

public class ResetHOTween : MonoBehaviour 
{
    void Awake () 
    {
        HOTween.Kill();
    }
}
