/*
 * Fills the target label by formatting the localized template with the names array as its format
 * arguments.
 */
using UnityEngine;

public class CreditsList : MonoBehaviour
{
    public UILabel TargetLabel;

    public string[] NamesList;
    public string LocalizationString;

    void Start()
    {
        TargetLabel.text = string.Format(Localization.Localize(LocalizationString), NamesList);
    }
}
