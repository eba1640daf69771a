/*
 * Serializable label and float value; the collector sums each Value.
 */
namespace AbilitySystem.Numeric {

    [System.Serializable]
    public class FloatModifier {
        public string Label;
        public float Value;
    }
}
