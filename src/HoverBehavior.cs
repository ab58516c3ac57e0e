/*
 * Circles the object around its starting position at radius hoverRadius, advancing the angle by
 * hoverSpeed radians each physics step. Awake fixes the centre and a random sign. FixedUpdate
 * rebuilds the position from that centre every step, so the motion never drifts. Setting IsActive
 * to false pauses it in place.
 */
using UnityEngine;
using System;

public class HoverBehavior : MonoBehaviour
{
    #region INSPECTOR PARAMS

    public float hoverRadius = 1.0f;
    public float hoverSpeed = 0.1f;
    #endregion

    #region PRIVATE PARAMS

    private bool _isActive = true;
    private Vector3 _initPosition;
    private float _counter;
    private int _sign;
    private float _twoPI = Mathf.PI * 2;

    #endregion

    #region UNITY CALLS

    void Awake()
    {
        _initPosition = this.transform.position;
        int[] signs = new int[2] { -1, 1 };
        // Integer Random.Range excludes its max, so the index is 0 or 1; a sign of -1 starts the
        // loop half a turn around.
        this._sign = signs[UnityEngine.Random.Range(0, signs.Length)];
    }

    void FixedUpdate()
    {
        if (this._isActive == false) return;

        this._counter += this.hoverSpeed;
        
        Vector3 hoverPos = _initPosition;
        hoverPos.x += this._sign * hoverRadius * Mathf.Sin(this._counter);
        hoverPos.y += this._sign * hoverRadius * Mathf.Cos(this._counter);
        this.transform.position = hoverPos;

        if (this._counter >= this._twoPI)
            this._counter = 0f;
    }

    #endregion

    #region GETTERS AND SETTERS

    public bool IsActive
    {
        get { return this._isActive; }
        set { this._isActive = value; }
    }

    #endregion
}
