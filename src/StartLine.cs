/*
 * Starts the race clock when a player-tagged collider enters this trigger.
 */
using UnityEngine;

public class StartLine : MonoBehaviour
{
    void OnTriggerEnter(Collider thing)
    {
        if (thing.tag == "Player")
        {
            LevelManager.RaceStarted = true;
        }
    }
}
