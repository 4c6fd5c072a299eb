using UnityEngine;

public class DestroyWinLoseTieText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Clears the shared flag before destroying itself, so one button press removes only one
		// result text.
		if (DuelSceneButtonTouch.IsButtonPressed) {
			DuelSceneButtonTouch.IsButtonPressed = false;
			Destroy (gameObject);
		}
	}
}
