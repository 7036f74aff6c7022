// Stand-in for TextMeshPro's text components (TMP_Text, TextMeshPro): they hold the text a renderer would draw.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class TextMeshPro : TMP_Text
    {
        public int sortingOrder { get; set; }
    }
}
