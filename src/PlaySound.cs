/*
 * Plays the assigned clip by name once on Start, and does nothing when no clip is set.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public AudioClip Clip;

    void Start()
    {
        if (Clip)
        {
            AudioController.Play(Clip.name, 1, 0, 0);
        }
    }
}
