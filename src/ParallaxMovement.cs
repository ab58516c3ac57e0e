using UnityEngine;

public class ParallaxMovement : MonoBehaviour 
{
    private Transform _cameraTransf;
    private float _cameraXMove;
    private float _parallaxAmount = 0.2f;
    private float _lastCameraX;

    void Awake()
    {
        this._cameraTransf = Camera.main.transform;
        // Farther layers follow the camera more: 20 units deep with a far plane of 100 gives 0.2.
        this._parallaxAmount = 
            Mathf.Abs(this._cameraTransf.position.z - this.transform.position.z) / Camera.main.farClipPlane;
        // The camera's start counts as no movement.
        this._lastCameraX = this._cameraTransf.position.x;
    }

    void LateUpdate()
    {
        // The moved amount in this frame
        this._cameraXMove = this._cameraTransf.position.x - this._lastCameraX;
        // Just move a percent in the last frame camera move
        this.transform.position = new Vector3(
            transform.position.x + this._cameraXMove * this._parallaxAmount,
            transform.position.y,
            transform.position.z
        );
        // Stored after moving, so the next frame's delta is only the new camera movement.
        this._lastCameraX = this._cameraTransf.position.x;
    }
}
