// Stand-ins for Unity's UI and TextMesh Pro's text; nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : Component { public Color color; public RectTransform rectTransform => gameObject.transform; }
    public class Image : Graphic { public Sprite? sprite; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic { public string text = ""; public float fontSize; }
    public class TextMeshProUGUI : TMP_Text;
}
