/*
 * Holds modifiers under string keys and re-sums their values into TotalValue after each add or
 * remove.
 */
using System.Collections.Generic;

namespace AbilitySystem.Numeric {

    public class FloatModifierCollector {

        public float TotalValue { get; private set; }

        private Dictionary<string, FloatModifier> Modifiers { get; } = new Dictionary<string, FloatModifier>();

        /// <summary>
        /// The key is the label argument, not modifier.Label, and reusing a key replaces the old
        /// entry, so adding 2 and then 5 under one key gives a total of 5.
        /// </summary>
        public float AddModifier(string label, FloatModifier modifier) {
            if (!Modifiers.ContainsKey(label)) {
                Modifiers.Add(label, modifier);
            } else {
                Modifiers[label] = modifier;
            }
            Update();
            return TotalValue;
        }

        public float RemoveModifier(string Label) {
            Modifiers.Remove(Label);
            Update();
            return TotalValue;
        }

        /// <summary>
        /// Recounts from 0 over every stored modifier, so an empty collection gives 0.
        /// </summary>
        public void Update() {
            TotalValue = 0f;
            foreach (FloatModifier modifier in Modifiers.Values) {
                TotalValue += modifier.Value;
            }
        }
    }
}
