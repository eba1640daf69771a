// Stand-in for Unity's UnityEngine.UI.Graphic, MaskableGraphic, Image and Text (plain: hold what the game sets; no rendering).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Base of the drawn UI components; holds a colour. Field: m_Color (default white).</summary>
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color { get => m_Color; set => m_Color = value; }

        /// <summary>The object's transform as a RectTransform (null if it has a plain Transform).</summary>
        public RectTransform rectTransform => transform as RectTransform;
    }

    /// <summary>A graphic that a mask could clip (nothing is clipped here).</summary>
    public abstract class MaskableGraphic : Graphic
    {
    }

    /// <summary>Holds a sprite. Fields: m_Sprite, plus m_Color.</summary>
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }

    /// <summary>Holds a string. Field: m_Text (default ""), plus m_Color.</summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public string text { get => m_Text; set => m_Text = value; }
    }
}
