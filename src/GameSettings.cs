/*
 * Applies the inspector-set vertical sync choice and target frame rate to the engine on Awake.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public bool EnableVerticalSync = false;
    public int TargetFrameRate = 60;

    void Awake()
    {
        QualitySettings.vSyncCount = EnableVerticalSync ? 1 : 0;
        Application.targetFrameRate = TargetFrameRate;
    }
}
