// Stand-in for Unity's UnityEngine.Events.UnityEventBase, UnityEvent and UnityEvent<T0> (runtime listeners only).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Holds the listeners of an event, called in the order they were added.</summary>
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> mListeners = new List<Delegate>();

        /// <summary>Drops every listener.</summary>
        public void RemoveAllListeners()
        {
            mListeners.Clear();
        }

        protected void AddDelegate(Delegate listener)
        {
            mListeners.Add(listener);
        }

        protected void RemoveDelegate(Delegate listener)
        {
            mListeners.Remove(listener);
        }

        /// <summary>A copy of the listeners, so a listener may add or remove listeners while being called.</summary>
        protected Delegate[] Listeners()
        {
            return mListeners.ToArray();
        }
    }

    /// <summary>An event with no arguments.</summary>
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);

        public void RemoveListener(UnityAction call) => RemoveDelegate(call);

        /// <summary>Calls every listener.</summary>
        public void Invoke()
        {
            foreach (Delegate listener in Listeners())
            {
                ((UnityAction)listener)();
            }
        }
    }

    /// <summary>An event with one argument.</summary>
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);

        public void RemoveListener(UnityAction<T0> call) => RemoveDelegate(call);

        /// <summary>Calls every listener with arg0.</summary>
        public void Invoke(T0 arg0)
        {
            foreach (Delegate listener in Listeners())
            {
                ((UnityAction<T0>)listener)(arg0);
            }
        }
    }
}
