using UnityEngine;

public class SetFrameRate : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// The timers count frames, so time conversions assume this rate of 60 per second.
		Application.targetFrameRate = 60;
	}
	

}
