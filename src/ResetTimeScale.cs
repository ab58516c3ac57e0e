/*
 * Restores normal game speed by setting Time.timeScale to 1 on Awake.
 */
using UnityEngine;

public class ResetTimeScale : MonoBehaviour 
{
    void Awake()
    {
        Time.timeScale = 1f;
    }

}
