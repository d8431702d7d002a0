/*
 * Marks the race finished when a player-tagged collider enters this trigger.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
    void OnTriggerEnter (Collider thing)
    {
        if (thing.tag == "Player")
        {
            LevelManager.RaceFinished = true;
        }
    }
}
