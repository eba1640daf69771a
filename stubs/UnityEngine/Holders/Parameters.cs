// Part of the plain Unity stand-in: the keyed values that Material and Animator hold in pairs of parallel
// lists, which Instantiate copies element by element.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Reads and writes a value by its key in a pair of parallel lists.</summary>
    internal static class Parameters
    {
        /// <summary>The value stored under the key, or the fallback when there is none.</summary>
        public static TValue Get<TKey, TValue>(List<TKey> keys, List<TValue> values, TKey key, TValue fallback)
        {
            int i = keys.IndexOf(key);
            return i < 0 ? fallback : values[i];
        }

        /// <summary>Replaces the value stored under the key, or adds the pair.</summary>
        public static void Set<TKey, TValue>(List<TKey> keys, List<TValue> values, TKey key, TValue value)
        {
            int i = keys.IndexOf(key);
            if (i < 0)
            {
                keys.Add(key);
                values.Add(value);
            }
            else
            {
                values[i] = value;
            }
        }
    }
}
