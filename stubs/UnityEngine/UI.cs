// A plain stand-in for Unity's UnityEngine.UI Text: only the string it shows.
namespace UnityEngine.UI {

    public class Text : Component {
        public string text;
    }
}
