// Stand-in for Unity's UnityEngine.Renderer, SpriteRenderer and LineRenderer (plain: hold what the game sets; no rendering).
using System;

namespace UnityEngine
{
    /// <summary>Holds its own Material, made on first use. Field: m_Material.</summary>
    public class Renderer : Component
    {
        [SerializeField] private Material m_Material;

        /// <summary>This renderer's material; created (empty) when it has none.</summary>
        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material();
                }
                return m_Material;
            }
        }
    }

    /// <summary>Holds a sprite and a colour. Fields: m_Sprite, m_Color (default white).</summary>
    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    /// <summary>Holds the line's points. Field: m_Positions.</summary>
    public sealed class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_Positions = new Vector3[0];

        /// <summary>Number of points; setting it resizes the point array.</summary>
        public int positionCount { get => m_Positions.Length; set => Array.Resize(ref m_Positions, value); }

        /// <summary>Copies the first positionCount points of positions.</summary>
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }
    }
}
