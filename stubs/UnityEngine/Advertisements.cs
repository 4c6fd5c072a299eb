// A plain stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched; Show prints
// one line and counts it.
using System;

namespace UnityEngine.Advertisements {

    public static class Advertisement {
        /// <summary>
        /// True unless a test's own call sets it.
        /// </summary>
        public static bool ready = true;
        public static int shown;

        public static bool IsReady () {
            return ready;
        }

        public static void Show () {
            shown++;
            Console.WriteLine ("(an ad is shown)");
        }
    }
}
