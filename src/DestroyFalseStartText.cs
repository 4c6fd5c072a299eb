using UnityEngine;

public class DestroyFalseStartText : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update () {
        // Reads the shared flag but leaves it set; DestroyWinLoseTieText is what clears it.
        if (DuelSceneButtonTouch.IsButtonPressed)
        {
            Destroy (gameObject);
        }
    }
}
