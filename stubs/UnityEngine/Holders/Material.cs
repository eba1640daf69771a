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
        public Vector2 GetTextureOffset(int nameID)
        {
            int i = m_OffsetIds.IndexOf(nameID);
            return i < 0 ? Vector2.zero : m_Offsets[i];
        }

        public void SetTextureOffset(int nameID, Vector2 value)
        {
            int i = m_OffsetIds.IndexOf(nameID);
            if (i < 0)
            {
                m_OffsetIds.Add(nameID);
                m_Offsets.Add(value);
            }
            else
            {
                m_Offsets[i] = value;
            }
        }

        /// <summary>The float last set for the property, 0 if none.</summary>
        public float GetFloat(string name)
        {
            int i = m_FloatNames.IndexOf(name);
            return i < 0 ? 0f : m_Floats[i];
        }

        public void SetFloat(string name, float value)
        {
            int i = m_FloatNames.IndexOf(name);
            if (i < 0)
            {
                m_FloatNames.Add(name);
                m_Floats.Add(value);
            }
            else
            {
                m_Floats[i] = value;
            }
        }
    }
}
