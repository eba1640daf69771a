/*
 * Returns a random value of enum T; integer Random.Range excludes Length, so every index is
 * reachable.
 */
using System;
using UnityEngine;

namespace Common
{
    public class EnumCommon
    {
        public static T Random<T>()
        {
            Array values = Enum.GetValues(typeof(T));
            return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
        }
    }
}
