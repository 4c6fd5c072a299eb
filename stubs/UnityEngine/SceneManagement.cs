// A plain stand-in for Unity's UnityEngine.SceneManagement: the load takes effect at the end of the
// frame, in Engine.Frame, from the builder that the host registered under that name.
namespace UnityEngine.SceneManagement {

    public static class SceneManager {
        public static void LoadScene (string sceneName) {
            Engine.pending = sceneName;
        }
    }
}
