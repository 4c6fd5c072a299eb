/*
 * Loads DuelScene whenever OnTouchDown is invoked on this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play : MonoBehaviour {

	void OnTouchDown () {
        SceneManager.LoadScene ("DuelScene");
	}
}
