// Stand-in for Unity's UnityEngine.Transform and RectTransform (plain: ordered children, local and world
// position; rotation, scale and rect sizes are held, not applied; no rendering or layout).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Place of a GameObject in the hierarchy. A child's world position is its parent's plus its local one.
    /// Enumerating it gives its children.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>Held only; not applied to positions.</summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return mParent is null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent is null ? value : value - mParent.position; }
        }

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value); }
        }

        public int childCount => mChildren.Count;

        public Transform GetChild(int index) => mChildren[index];

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>Moves under parent (last child); worldPositionStays keeps the world position, else the local one.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Reparent(parent, worldPositionStays);
            gameObject.Activate();
        }

        /// <summary>Finds a descendant by child names joined with '/'; null if absent.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.mChildren.Find(child => child.gameObject.name == part);
                if (found is null)
                {
                    return null;
                }
            }
            return found;
        }

        public void SetAsLastSibling()
        {
            if (!(mParent is null))
            {
                mParent.mChildren.Remove(this);
                mParent.mChildren.Add(this);
            }
        }

        /// <summary>Moves by the translation (rotation not applied).</summary>
        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }

        public IEnumerator GetEnumerator() => mChildren.ToArray().GetEnumerator();

        /// <summary>Changes the parent without sending Awake.</summary>
        internal void Reparent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, mParent))
            {
                return;
            }
            Vector3 world = position;
            mParent?.mChildren.Remove(this);
            mParent = parent;
            parent?.mChildren.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>Takes the held state of another Transform (used by Instantiate and RectTransform replacement).</summary>
        internal virtual void CopyState(Transform from)
        {
            localPosition = from.localPosition;
            localScale = from.localScale;
            rotation = from.rotation;
        }
    }

    /// <summary>A UI Transform; adding it to a GameObject replaces the Transform. Its sizes are held only.</summary>
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        public Vector2 sizeDelta { get; set; }

        public Vector2 offsetMin { get; set; }

        public Vector2 offsetMax { get; set; }

        internal override void CopyState(Transform from)
        {
            base.CopyState(from);
            if (from is RectTransform rect)
            {
                sizeDelta = rect.sizeDelta;
                offsetMin = rect.offsetMin;
                offsetMax = rect.offsetMax;
            }
        }
    }
}
