using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public GameObject Shield;                                                                           //Reference of game shield
    public GameObject Magnet;                                                                           //Reference of game magnet
    /// <summary>
    /// Seconds of game time, as Invoke measures them.
    /// </summary>
    public float ShieldDuration = 8;                                                                    //The variable to save shield duration time
    public float MagnetDuration = 8;                                                                    //The variable to save magnet duration time

    //Function that will be called when player takes the shield
    public void ActivateShield()
    {
        Shield.SetActive(true);                                                                         //Activate game shield
        // Drops any pending shutdown from an earlier pickup, so a second shield restarts the full
        // timer instead of ending at the first one's deadline.
        CancelInvoke("DeactivateShield");                                                               //Cancel function DeactivateShield()
        // The method is found by name, so renaming DeactivateShield breaks this with no compile
        // error.
        Invoke("DeactivateShield", ShieldDuration);                                                     //After ShieldDuration time call function DeactivateShield()
    }

    //Function that will be called when player takes the magnet
    public void ActivateMagnet()
    {
        Magnet.SetActive(true);                                                                         //Activate game magnet
        // Same restart rule as the shield; the magnet timer runs on its own.
        CancelInvoke("DeactivateMagnet");                                                               //Cancel function DeactivateMagnet()
        Invoke("DeactivateMagnet", MagnetDuration);                                                     //After MagnetDuration time call function DeactivateMagnet()
    }

    //Function that will be called when the game ends
    public void Stop()
    {
        gameObject.SetActive(false);
    }

    //Function that deactivates Shield
    void DeactivateShield()
    {
        Shield.SetActive(false);
    }

    //Function that deactivates Magnet
    void DeactivateMagnet()
    {
        Magnet.SetActive(false);
    }
}
