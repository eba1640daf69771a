/*
 * Provides random helpers: an in-place list shuffle, a number from 0 to 99 drawn from a
 * cryptographic generator, and a weighted pick over a dictionary of weights with an optional
 * filter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    public class RandomCommon
    {
        public delegate bool FilterFunction<T>(T item);

        /// <summary>
        /// Swaps each position with a random position at or after it. The list passed in is itself
        /// reordered, and that same list is returned.
        /// </summary>
        public static List<T> RandomOrder<T>(List<T> original)
        {
            for (var index = 0; index < original.Count; index++)
            {
                var randomIndex = UnityEngine.Random.Range(index, original.Count);

                if (randomIndex != index)
                {
                    var itemObj = original[index];
                    original[index] = original[randomIndex];

                    original[randomIndex] = itemObj;
                }
            }

            return original;
        }

        public static float RandomRange()
        {
            var randomBytes = new byte[4];
            System.Security.Cryptography.RandomNumberGenerator.Create().GetBytes(randomBytes);

            // The % 100 of a signed int gives -99 to 99, and Abs folds that to 0 to 99, returned
            // as a float.
            return Mathf.Abs(BitConverter.ToInt32(randomBytes, 0) % 100);
        }

        public static T RandomProbability<T>(Dictionary<T, float> probability, FilterFunction<T> action = null)
        {
            var sum = 0.0f;
            var cumulative = 0.0f;

            var probabilityCopy = new Dictionary<T, float>(probability);
            var thresholds = new Dictionary<T, float>();

            foreach (var type in probability.Keys)
            {
                sum = sum + probability[type];
            }

            foreach (var type in probabilityCopy.Keys)
            {
                // The normalized weights are written back into the caller's dictionary. The loop
                // walks the copy's keys, which is what allows the original to be modified inside
                // it. Weights 1 and 3 become 0.25 and 0.75, with thresholds 0.25 and 1.0.
                probability[type] = probability[type] / sum;
                cumulative = cumulative + probability[type];
                thresholds.Add(type, cumulative);
            }

            // Choose a random number between 0 and 1.
            var random = UnityEngine.Random.Range(0f, 1f);

            // A draw of 0.6 passes over the 0.25 threshold and picks the key at 1.0. If the filter
            // rejects that key, keys with later thresholds are tried.
            foreach (var type in thresholds.Keys)
            {
                if (random <= thresholds[type])
                {
                    if (action == null || action(type))
                    {
                        return type;
                    }
                }
            }
            
            // Returns default(T) when the filter rejects every key whose threshold is at or above
            // the draw.
            return default;
        }
    }
}
