// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour (base of the UI components).
namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
