// Stand-in for Unity's uGUI InputField (the Unity engine can't be had here): it holds its text.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
