// Stand-in for Unity's UnityEngine.Material (plain: holds texture offsets and floats; no rendering).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds texture offsets by property id and floats by property name.
    /// Fields: m_OffsetIds/m_Offsets, m_FloatNames/m_Floats (parallel lists).
    /// </summary>
    public class Material : Object
    {
        [SerializeField] private List<int> m_OffsetIds = new List<int>();
        [SerializeField] private List<Vector2> m_Offsets = new List<Vector2>();
        [SerializeField] private List<string> m_FloatNames = new List<string>();
        [SerializeField] private List<float> m_Floats = new List<float>();

        /// <summary>The offset last set for the property, zero if none.</summary>
        public Vector2 GetTextureOffset(int nameID) => Parameters.Get(m_OffsetIds, m_Offsets, nameID, Vector2.zero);

        public void SetTextureOffset(int nameID, Vector2 value) => Parameters.Set(m_OffsetIds, m_Offsets, nameID, value);

        /// <summary>The float last set for the property, 0 if none.</summary>
        public float GetFloat(string name) => Parameters.Get(m_FloatNames, m_Floats, name, 0f);

        public void SetFloat(string name, float value) => Parameters.Set(m_FloatNames, m_Floats, name, value);
    }
}
