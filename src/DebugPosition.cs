/*
 * Draws this object's world x, y and z as three stacked GUI labels near the top-left corner on
 * every GUI pass.
 */
using UnityEngine;

public class DebugPosition : MonoBehaviour
{
    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 300, 50), "x - " + transform.position.x.ToString());
        GUI.Label(new Rect(10, 20, 300, 50), "y - " + transform.position.y.ToString());
        GUI.Label(new Rect(10, 30, 300, 50), "z - " + transform.position.z.ToString());
    }
}
