/*
 * Serializable kerning record pairing two int fields with a float amount.
 */
using UnityEngine;
using System;

[System.Serializable]
public class tk2dFontKerning 
{
    public int c0;
    public int c1;
    public float amount;
}
