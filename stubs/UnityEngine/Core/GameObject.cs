// Stand-in for Unity's UnityEngine.GameObject (plain: components, active state, tag; scene objects get
// Awake when they become active, assets get no messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An object in the scene (or an asset, see CreateAsset) holding a Transform and other components.
    /// </summary>
    public sealed class GameObject : Object
    {
        /// <summary>Live and destroyed scene GameObjects in creation order (destroyed ones pruned each frame).</summary>
        internal static readonly List<GameObject> mSceneObjects = new List<GameObject>();

        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal bool mKeep;
        private readonly bool mAsset;
        private Transform mTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        private GameObject(string name, bool asset)
        {
            this.name = name;
            mAsset = asset;
            if (!asset)
            {
                mSceneObjects.Add(this);
            }
            mTransform = new Transform();
            Attach(mTransform);
        }

        /// <summary>
        /// Makes an asset object: in no scene, sent no messages, not found by Find*, kept through scene loads.
        /// Children parented under an asset must be assets too.
        /// </summary>
        internal static GameObject CreateAsset(string name) => new GameObject(name, true);

        public Transform transform => mTransform;

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public bool activeSelf => mActiveSelf;

        public bool activeInHierarchy =>
            mActiveSelf && (mTransform.mParent is null || mTransform.mParent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            mActiveSelf = value;
            Activate();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a component (Awake runs now if the object is active); a RectTransform replaces the Transform.</summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform))
            {
                return ReplaceTransform();
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (!mAsset && activeInHierarchy)
            {
                MonoBehaviour.RunAwake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in mComponents)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type) => mComponents.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Components of type T on this object and all its descendants (inactive ones included), depth first.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(mComponents.OfType<T>());
            foreach (Transform child in mTransform.mChildren)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        /// <summary>Calls methodName (private too; with value, or with no parameter) on every MonoBehaviour that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in mComponents.ToArray())
            {
                MonoBehaviour.Send(component, methodName, value);
            }
        }

        internal void Attach(Component component)
        {
            component.mGameObject = this;
            mComponents.Add(component);
            if (!mAsset && component is MonoBehaviour behaviour)
            {
                MonoBehaviour.mAll.Add(behaviour);
            }
        }

        /// <summary>Awakes, in hierarchy order, components not yet awake if this object is now active in the hierarchy.</summary>
        internal void Activate()
        {
            if (mAsset || mDestroyed || !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in mComponents.ToArray())
            {
                MonoBehaviour.RunAwake(component);
            }
            foreach (Transform child in mTransform.mChildren.ToArray())
            {
                child.gameObject.Activate();
            }
        }

        private RectTransform ReplaceTransform()
        {
            if (mTransform is RectTransform existing)
            {
                return existing;
            }
            Transform old = mTransform;
            RectTransform rect = new RectTransform();
            rect.mGameObject = this;
            rect.CopyState(old);
            rect.mParent = old.mParent;
            if (!(old.mParent is null))
            {
                old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = rect;
            }
            rect.mChildren.AddRange(old.mChildren);
            foreach (Transform child in rect.mChildren)
            {
                child.mParent = rect;
            }
            mComponents[mComponents.IndexOf(old)] = rect;
            mTransform = rect;
            old.MarkDestroyed();
            return rect;
        }

        /// <summary>Destroys the object, its components and children: OnDestroy first, then all marked destroyed.</summary>
        internal override void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            SendDestroy();
            mTransform.Reparent(null, false);
            MarkTree();
        }

        private void SendDestroy()
        {
            foreach (Component component in mComponents.ToArray())
            {
                MonoBehaviour.RunDestroy(component);
            }
            foreach (Transform child in mTransform.mChildren.ToArray())
            {
                child.gameObject.SendDestroy();
            }
        }

        private void MarkTree()
        {
            foreach (Transform child in mTransform.mChildren.ToArray())
            {
                child.gameObject.MarkTree();
            }
            foreach (Component component in mComponents)
            {
                component.MarkDestroyed();
            }
            base.DestroyNow();
        }

        /// <summary>Host step: forgets destroyed scene objects.</summary>
        internal static void Prune()
        {
            mSceneObjects.RemoveAll(go => go.mDestroyed);
            MonoBehaviour.mAll.RemoveAll(behaviour => behaviour.mDestroyed);
        }
    }
}
