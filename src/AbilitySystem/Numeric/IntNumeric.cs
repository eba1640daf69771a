/*
 * Integer version of the layered stat, with its own list-based modifier collector.
 * IntModifierCollector keeps IntModifier references and recomputes their sum on every add or
 * remove. IntNumeric stores each collector's sum in one of four layers and recomputes MaxValue,
 * truncated toward zero. Unlike the float version, Update here does not refill Value and there is
 * no lock. Only SetBase and an explicit Reset bring Value back to MaxValue.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AbilitySystem.Numeric
{
    /// <summary>
    /// Marks the type so Unity can serialize its public Value field.
    /// </summary>
    [System.Serializable]
    public class IntModifier
    {
        public int Value;
    }

    public class IntModifierCollector
    {
        /// <summary>
        /// Stores references, so adding the same instance twice counts it twice.
        /// </summary>
        List<IntModifier> Modifiers { get; } = new List<IntModifier>();
        public int TotalValue { get; private set; }

        public int AddModifier(IntModifier modifier)
        {
            Modifiers.Add(modifier);

            Update();

            return TotalValue;
        }

        public int RemoveModifier(IntModifier modifier)
        {
            // IntModifier keeps default reference equality, so only that exact instance is
            // removed, and only its first occurrence. An instance not in the list changes nothing,
            // but the sum is still recomputed.
            Modifiers.Remove(modifier);

            Update();

            return TotalValue;
        }

        public void Update()
        {
            // The sum is rebuilt from scratch each time, so TotalValue always matches the current
            // list.
            TotalValue = 0;
            foreach (var modifier in Modifiers)
            {
                TotalValue += modifier.Value;
            }
        }
    }

    public class IntNumeric
    {
        public int Value { get; private set; }
        public int MaxValue { get; private set; }

        public int BaseValue { get; private set; }
        public int AddValue { get; private set; }
        public int PctAddValue { get; private set; }
        public int FinalAddValue { get; private set; }
        public int FinalPctAddValue { get; private set; }

        public void Initialize()
        {
            // Like the float version, this leaves the collectors and MaxValue untouched.
            AddValue = PctAddValue = FinalAddValue = FinalPctAddValue = 0;
            BaseValue = 0;
        }

        public int SetBase(int value)
        {
            BaseValue = value;

            Update();
            // Reset is needed here because Update does not refill Value.
            Reset();

            return BaseValue;
        }

        IntModifierCollector AddCollector { get; } = new IntModifierCollector();
        IntModifierCollector PctAddCollector { get; } = new IntModifierCollector();
        IntModifierCollector FinalAddCollector { get; } = new IntModifierCollector();
        IntModifierCollector FinalPctAddCollector { get; } = new IntModifierCollector();

        public void AddAddModifier(IntModifier modifier)
        {
            // Modifier changes move only MaxValue. Value can sit above a lowered MaxValue until
            // Reset is called, or until Add clamps it.
            AddValue = AddCollector.AddModifier(modifier);

            Update();
        }
        public void AddPctAddModifier(IntModifier modifier)
        {
            PctAddValue = PctAddCollector.AddModifier(modifier);

            Update();
        }
        public void AddFinalAddModifier(IntModifier modifier)
        {
            FinalAddValue = FinalAddCollector.AddModifier(modifier);

            Update();
        }
        public void AddFinalPctAddModifier(IntModifier modifier)
        {
            FinalPctAddValue = FinalPctAddCollector.AddModifier(modifier);

            Update();
        }

        public void RemoveAddModifier(IntModifier modifier)
        {
            AddValue = AddCollector.RemoveModifier(modifier);

            Update();
        }
        public void RemovePctAddModifier(IntModifier modifier)
        {
            PctAddValue = PctAddCollector.RemoveModifier(modifier);

            Update();
        }
        public void RemoveFinalAddModifier(IntModifier modifier)
        {
            FinalAddValue = FinalAddCollector.RemoveModifier(modifier);

            Update();
        }
        public void RemoveFinalPctAddModifier(IntModifier modifier)
        {
            FinalPctAddValue = FinalPctAddCollector.RemoveModifier(modifier);

            Update();
        }

        public void Reset()
        {
            Value = MaxValue;
        }
        public void Minus(int value)
        {
            // Mathf.Max takes ints here, so the result is floored at 0 without any float
            // conversion.
            Value = Mathf.Max(0,Value - (value));
        }
        public void Add(int value)
        {
            Value = Mathf.Min(MaxValue, Value + (value));
        }

        /// <summary>
        /// Casting to float avoids integer division, so 30 of 120 gives 0.25 instead of 0.
        /// </summary>
        public float Percent() => (float)Value / MaxValue;

        /// <summary>
        /// Dividing by 100f keeps the fraction before the result is truncated. MaxValue 90 and pct
        /// 50 give 45, and 33% of 10 gives 3.
        /// </summary>
        public int PercentValue(int pct) => (int)(MaxValue * (pct / 100f));

        public void Update()
        {
            ///<summary>
            ///((BaseValue + AddValue) * (100 + PctAddValue) / 100f + FinalAddValue) * (100f + FinalPctAddValue) / 100f;
            ///</summary>
            var value = ((BaseValue + AddValue) * (100 + PctAddValue) / 100f + FinalAddValue) * (100f + FinalPctAddValue) / 100f;

            // (BaseValue + AddValue) * (100 + PctAddValue) is an int product before the float
            // division. For example, base 10, Add 5 and Pct 10 give 1650 / 100f = 16.5, stored as
            // 16.
            MaxValue = (int)value;
        }
    }
}
