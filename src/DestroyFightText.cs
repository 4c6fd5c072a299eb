using UnityEngine;

public class DestroyFightText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	// Any touch at all, in any phase, removes the signal text.
	foreach (Touch touch in Input.touches) {
			Destroy (gameObject);
		}
	// Also removed on a loss, so the signal does not stay up after a timeout.
	if (Timer.PlayerLoses) {
			Destroy (gameObject);
		}
	}
}
