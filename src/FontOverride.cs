/*
 * Holds the sibling label so another script can swap its font through SetFont; Start forces one
 * label update.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class FontOverride : MonoBehaviour
{
    private UILabel _label;

    void Awake()
    {
        _label = GetComponent<UILabel>();
    }

    void Start()
    {
        _label.Update();
    }

    public void SetFont(UIFont font)
    {
        _label.font = font;
    }
}
