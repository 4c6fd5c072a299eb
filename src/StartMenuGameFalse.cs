using UnityEngine;

public class StartMenuGameFalse : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Stops the round logic on entering the menu, since Timer's statics outlive the duel
        // scene.
        Timer.Game = false;
        DuelSceneButtonTouch.HasMoved = false;

    }

}
