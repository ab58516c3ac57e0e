/*
 * Erases all saved PlayerPrefs on Awake and flushes that change to disk.
 */
using UnityEngine;

public class DebugClearPlayerPrefs : MonoBehaviour
{
    void Awake()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
}
