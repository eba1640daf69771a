// Stand-in for Unity's UnityEngine.UI.HorizontalOrVerticalLayoutGroup and HorizontalLayoutGroup (plain: hold spacing; no layout).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Base of the row/column layout groups. Field: m_Spacing.</summary>
    public abstract class HorizontalOrVerticalLayoutGroup : UIBehaviour
    {
        [SerializeField] private float m_Spacing;

        public float spacing { get => m_Spacing; set => m_Spacing = value; }
    }

    /// <summary>Lays children out in a row (held only). Field: m_Spacing.</summary>
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
