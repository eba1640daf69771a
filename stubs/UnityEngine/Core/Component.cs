// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (plain: script messages Awake, Start,
// Update and OnDestroy are called by reflection, private ones too; exceptions in them are logged, as Unity does).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject => mGameObject;

        public Transform transform => mGameObject?.transform;

        public T GetComponent<T>() => mGameObject.GetComponent<T>();

        public Component GetComponent(Type type) => mGameObject.GetComponent(type);

        public T[] GetComponentsInChildren<T>() => mGameObject.GetComponentsInChildren<T>();

        /// <summary>Destroys this component alone (OnDestroy if it was awake) and removes it from its GameObject.</summary>
        internal override void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            MonoBehaviour.RunDestroy(this);
            mGameObject?.mComponents.Remove(this);
            MarkDestroyed();
        }

        /// <summary>Marks the component destroyed without any message.</summary>
        internal void MarkDestroyed()
        {
            base.DestroyNow();
        }
    }

    /// <summary>A component that can be enabled or disabled.</summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Base of the game's scripts; the host sends it Awake, Start, Update and OnDestroy.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>MonoBehaviours on scene objects, in creation order.</summary>
        internal static readonly List<MonoBehaviour> mAll = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> mMethods =
            new Dictionary<(Type, string, int), MethodInfo>();
        internal bool mAwoken;
        internal bool mStarted;

        private bool CanRun => mAwoken && !mDestroyed && enabled && gameObject.activeInHierarchy;

        internal static void RunAwake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.mAwoken)
            {
                behaviour.mAwoken = true;
                behaviour.Call("Awake", Array.Empty<object>());
            }
        }

        internal static void RunDestroy(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviour.mAwoken && !behaviour.mDestroyed)
            {
                behaviour.Call("OnDestroy", Array.Empty<object>());
            }
        }

        /// <summary>SendMessage: the method taking one argument, else the one taking none.</summary>
        internal static void Send(Component component, string methodName, object value)
        {
            if (component is MonoBehaviour behaviour && !behaviour.Call(methodName, new object[] { value }))
            {
                behaviour.Call(methodName, Array.Empty<object>());
            }
        }

        /// <summary>Host step: Start on each runnable, not yet started behaviour, including those added meanwhile.</summary>
        internal static void RunStarts()
        {
            bool started = true;
            while (started)
            {
                started = false;
                foreach (MonoBehaviour behaviour in mAll.ToArray())
                {
                    if (!behaviour.mStarted && behaviour.CanRun)
                    {
                        behaviour.mStarted = true;
                        behaviour.Call("Start", Array.Empty<object>());
                        started = true;
                    }
                }
            }
        }

        /// <summary>Host step: Update on each started, enabled behaviour active in the hierarchy.</summary>
        internal static void RunUpdates()
        {
            foreach (MonoBehaviour behaviour in mAll.ToArray())
            {
                if (behaviour.mStarted && behaviour.CanRun)
                {
                    behaviour.Call("Update", Array.Empty<object>());
                }
            }
        }

        /// <summary>Calls the named method with these arguments if the script declares one; false if none.</summary>
        private bool Call(string methodName, object[] args)
        {
            MethodInfo method = FindMethod(GetType(), methodName, args.Length);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return true;
        }

        private static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            (Type, string, int) key = (type, methodName, parameterCount);
            if (mMethods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags =
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(flags))
                {
                    if (method.Name == methodName && !method.IsGenericMethodDefinition
                        && method.GetParameters().Length == parameterCount)
                    {
                        found = method;
                        break;
                    }
                }
            }
            mMethods[key] = found;
            return found;
        }
    }
}
