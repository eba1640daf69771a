/*
 * Holds a float stat whose current Value is capped by a MaxValue built from a base value and four
 * modifier layers. Each Add or Remove modifier method stores the total returned by one
 * FloatModifierCollector, keyed by the modifier's label, and then calls Update. Update recomputes
 * MaxValue and resets Value to it. Minus, Add, PctMinus and PctAdd change only Value, clamped to
 * the range 0 to MaxValue. While Lock is set, those four methods do nothing unless enforce is
 * true.
 */
using UnityEngine;

namespace AbilitySystem.Numeric
{
    public class FloatNumeric
    {
        /// <summary>
        /// When true, the four Value-changing methods return without effect unless they are called
        /// with enforce set.
        /// </summary>
        public bool Lock { get; private set; }
        public float Value { get; private set; }
        public float MaxValue { get; private set; }

        public float BaseValue { get; private set; }
        public float AddValue { get; private set; }
        public float PctAddValue { get; private set; }
        public float FinalAddValue { get; private set; }
        public float FinalPctAddValue { get; private set; }

        /// <summary>
        /// Zeroes the stored layer totals and unlocks the stat. The collectors' modifiers, MaxValue
        /// and Value stay as they are until the next Update.
        /// </summary>
        public void Initialize()
        {
            Lock = false;
            AddValue = FinalAddValue = 0f;
            BaseValue = 0f;
            PctAddValue = FinalPctAddValue = 0f;
        }

        /// <summary>
        /// Update ends with Reset, so setting the base also refills Value to the new MaxValue and
        /// discards any amount already subtracted.
        /// </summary>
        public float SetBase(float value)
        {
            BaseValue = value;

            Update();

            return BaseValue;
        }

        public bool SetLock(bool value)
        {
            Lock = value;
            return Lock;
        }

        FloatModifierCollector AddCollector { get; } = new FloatModifierCollector();
        FloatModifierCollector PctAddCollector{ get; } = new FloatModifierCollector();
        FloatModifierCollector FinalAddCollector{ get; } = new FloatModifierCollector();
        FloatModifierCollector FinalPctAddCollector{ get; } = new FloatModifierCollector();

        public void AddAddModifier(FloatModifier modifier)
        {
            // The collector's returned total replaces AddValue outright; the same pattern holds
            // for the other three layers.
            AddValue = AddCollector.AddModifier(modifier.Label, modifier);

            Update();
        }
        public void AddPctAddModifier(FloatModifier modifier)
        {
            PctAddValue = PctAddCollector.AddModifier(modifier.Label, modifier);

            Update();
        }
        public void AddFinalAddModifier(FloatModifier modifier)
        {
            FinalAddValue = FinalAddCollector.AddModifier(modifier.Label, modifier);

            Update();
        }
        public void AddFinalPctAddModifier(FloatModifier modifier)
        {
            FinalPctAddValue = FinalPctAddCollector.AddModifier(modifier.Label, modifier);

            Update();
        }

        public void RemoveAddModifier(string label)
        {
            AddValue = AddCollector.RemoveModifier(label);

            Update();
        }
        public void RemovePctAddModifier(string label)
        {
            PctAddValue = PctAddCollector.RemoveModifier(label);

            Update();
        }
        public void RemoveFinalAddModifier(string label)
        {
            FinalAddValue = FinalAddCollector.RemoveModifier(label);

            Update();
        }
        public void RemoveFinalPctAddModifier(string label)
        {
            FinalPctAddValue = FinalPctAddCollector.RemoveModifier(label);

            Update();
        }

        public float BonusStatistics()
        {
            // This is how much all four modifier layers add on top of the base. For example, base
            // 100 with MaxValue 150 returns 50.
            return MaxValue - BaseValue;
        }

        public void Reset()
        {
            Value = MaxValue;
        }
        public void Minus(float value, bool enforce = false)
        {
            if (Lock && !enforce)
                return;

            // The result is floored at 0, so a hit larger than Value leaves 0 rather than a
            // negative number.
            Value = Mathf.Max(0, Value - (value));
        }
        public void Add(float value, bool enforce = false)
        {
            if (Lock && !enforce)
                return;

            Value = Mathf.Min(MaxValue, Value + (value));
        }
        public void PctMinus(float value, bool enforce = false)
        {
            if (Lock && !enforce)
                return;

            // The percentage applies to the current Value, not MaxValue. For example, Value 80 and
            // value 25 give 80 * 0.75 = 60.
            Value = Mathf.Max(0, Value * (1 - (value / 100)));
        }
        public void PctAdd(float value, bool enforce = false)
        {
            if (Lock && !enforce)
                return;

            // For example, Value 80 and value 50 give 120, which is clamped to a MaxValue of 100.
            Value = Mathf.Min(MaxValue, Value * (1 + (value / 100)));
        }
        /// <summary>
        /// Returns the remaining fraction, so 30 of 120 gives 0.25. With MaxValue 0, float division
        /// yields NaN or infinity rather than throwing.
        /// </summary>
        public float Percent() => Value / MaxValue;
        /// <summary>
        /// MaxValue 200 and pct 25 give 50.
        /// </summary>
        public float PercentValue(float pct) => MaxValue * (pct / 100);

        public void Update()
        {
            ///<summary>
            ///((BaseValue + AddValue) * (100 + PctAddValue) / 100f + FinalAddValue) * (100f + FinalPctAddValue) / 100f;
            ///</summary>
            var value = ((BaseValue + AddValue) * (100f + PctAddValue) / 100f + FinalAddValue) * (100f + FinalPctAddValue) / 100f;

            // Percentage layers are in percent points. For example, base 100, Add 20, Pct 50,
            // FinalAdd 10 and FinalPct 10 give (120 * 150 / 100 + 10) * 110 / 100 = 209.
            MaxValue = value;

            // Because Reset follows every recompute, any modifier change restores Value to full.
            Reset();
        }
    }
}
