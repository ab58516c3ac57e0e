/*
 * Scrolls the object upward only after StartScroll is called, faster while the primary mouse
 * button is held, and wraps it from above MaxY back to MinY.
 */
using UnityEngine;

public class CreditsScroller : MonoBehaviour
{
    private bool _scroll;

    public float ScrollSpeedNormal = 50;
    public float ScrollSpeedFast = 200;

    public float MaxY = 980;
    public float MinY = -500;

    private Vector3 _initialPos;

    void Awake()
    {
        // Kept so StartScroll can put y back where it started.
        _initialPos = transform.position;
    }

    void Update()
    {
        if (!_scroll)
        {
            return;
        }

        float currentSpeed = ScrollSpeedNormal;

        if (Input.GetMouseButton(0))
        {
            currentSpeed = ScrollSpeedFast;
        }

        transform.Translate(new Vector3(0, currentSpeed, 0) * Time.deltaTime);

        // With the defaults, passing y 980 sends it to -500 while x and z stay.
        if (transform.position.y > MaxY)
        {
            transform.position = new Vector3(transform.position.x, MinY, transform.position.z);    
        }
    }

    public void StartScroll()
    {
        _scroll = true;

        transform.position = new Vector3(transform.position.x, _initialPos.y, transform.position.z);
    }
}
