// Stand-in for TextMeshPro: text components that hold their text, colour, alignment and size.
// Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public class TMP_Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
        public TextAlignmentOptions alignment;
        public float fontSize = 36;
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }
}
