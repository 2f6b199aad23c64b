/*
 * Stand-in for TextMeshPro's 3D text component: it keeps the text and its look.
 */
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public class TextMeshPro : Behaviour
    {
        public string text;
        public TextAlignmentOptions alignment;
        public float fontSize;
        public Color32 color;
    }
}
