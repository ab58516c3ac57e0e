/*
 * Keeps this object alive across scene loads and pushes the inspector-chosen language into
 * Localization.instance on Start.
 */
using UnityEngine;

public class LocalizationHelper : MonoBehaviour
{
    public string Language = string.Empty;

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        Localization.instance.currentLanguage = this.Language;
    }
}
