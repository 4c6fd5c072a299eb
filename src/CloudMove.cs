/*
 * Drifts a cloud left each frame, jumping it 22.5 units right on entering a Limit-tagged trigger.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour {

    /// <summary>
    /// Static, so every cloud shares whichever random speed the last Awake drew.
    /// </summary>
    public static float speed;

    private void Awake ()
    {
        speed = Random.Range (1f, 2f);
    }

    // Update is called once per frame
    void Update () {
        transform.Translate (Vector3.left * speed * Time.deltaTime);
    }

    private void OnTriggerEnter (Collider other) {

        if (other.gameObject.CompareTag ("Limit")) {
            transform.Translate (new Vector3 (22.5f, 0, 0));
        }

    }
}
