/*
 * Each frame this moves its object to the local player's position, and does nothing while there is
 * no player.
 */
using UnityEngine;
using M2;

public class M2AudioListener : MonoBehaviour
{
    void Update ()
    {
        if (M2.Player.Instance == null)
        {
            return;
        }
        transform.position = M2.Player.Instance.Tm.position;
    }
}
