// Stand-in for Unity's UnityEngine.UI.HorizontalOrVerticalLayoutGroup and HorizontalLayoutGroup (plain: no layout).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Base of the row/column layout groups.</summary>
    public abstract class HorizontalOrVerticalLayoutGroup : UIBehaviour
    {
    }

    /// <summary>Lays children out in a row (nothing is laid out here).</summary>
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
