/*
 * Shows a Unity Ads advertisement, but only if one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ad : MonoBehaviour {

    public static void ShowAd () {
        if (Advertisement.IsReady ()) {

            Advertisement.Show ();
        }
    }
}
