/*
 * Destroys its object on any frame where the duel is not running (Timer.Game false) and exactly
 * one difficulty flag is set; any other flag combination leaves it alive.
 */
using UnityEngine;

public class GameObjectsDestroy : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        if (Timer.Easy == true && Timer.Hard == false && Timer.Impossible == false && Timer.Game == false) {

            Destroy(gameObject);
        }
        if (Timer.Easy == false && Timer.Hard == true && Timer.Impossible == false && Timer.Game == false)
        {

            Destroy(gameObject);
        }
        if (Timer.Easy == false && Timer.Hard == false && Timer.Impossible == true && Timer.Game == false) { 

            Destroy(gameObject);
        }
	}
}
