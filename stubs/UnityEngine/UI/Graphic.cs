// Stand-in for UnityEngine.UI's graphics (Graphic, Text, Image, Mask): they hold their values; the host
// reads Text.text to show what the screen would.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        // A UI graphic always sits on a RectTransform, as in Unity.
        public RectTransform rectTransform => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Mask : Behaviour
    {
        public bool showMaskGraphic = true;
    }
}
