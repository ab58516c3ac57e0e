/*
 * On click, sends TheMessage to TheGameObject, tolerating a missing receiver.
 */
using UnityEngine;

public class SendMessageToGameObjectButton : MonoBehaviour
{
    public GameObject TheGameObject;
    public string TheMessage;

    void OnClick()
    {
        TheGameObject.SendMessage(TheMessage, SendMessageOptions.DontRequireReceiver);
    }
}
