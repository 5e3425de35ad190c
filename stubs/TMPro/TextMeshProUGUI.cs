// Stand-in for TextMesh Pro, holding only what the scripts call: a component that keeps its text.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
