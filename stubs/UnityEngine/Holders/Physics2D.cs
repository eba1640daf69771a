// Stand-in for Unity's 2D physics types UnityEngine.Rigidbody2D, ForceMode2D, Collider2D, BoxCollider2D,
// Collision2D and ContactPoint2D (plain: they hold values; no simulation; collisions are built by the Player).
namespace UnityEngine
{
    /// <summary>How AddForce applies a force.</summary>
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    /// <summary>
    /// Holds a velocity that only the game (or an Impulse) changes; nothing integrates it.
    /// Fields: m_Velocity, m_Mass (default 1).
    /// </summary>
    public sealed class Rigidbody2D : Component
    {
        [SerializeField] private Vector2 m_Velocity;
        [SerializeField] private float m_Mass = 1f;

        public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }

        /// <summary>Impulse adds force / mass to the velocity; Force does nothing (no simulation).</summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse)
            {
                m_Velocity = m_Velocity + new Vector2(force.x / m_Mass, force.y / m_Mass);
            }
        }
    }

    /// <summary>Base of the 2D colliders. Field: m_IsTrigger.</summary>
    public class Collider2D : Behaviour
    {
        [SerializeField] private bool m_IsTrigger;

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
    }

    /// <summary>A box collider (no shape is held).</summary>
    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>One contact of a collision.</summary>
    public struct ContactPoint2D
    {
        private readonly Vector2 mNormal;

        internal ContactPoint2D(Vector2 normal)
        {
            mNormal = normal;
        }

        public Vector2 normal => mNormal;
    }

    /// <summary>A collision as the Player reports it: the other object, its collider and the contacts.</summary>
    public class Collision2D
    {
        private readonly GameObject mGameObject;
        private readonly Collider2D mCollider;
        private readonly ContactPoint2D[] mContacts;

        internal Collision2D(GameObject gameObject, Collider2D collider, ContactPoint2D[] contacts)
        {
            mGameObject = gameObject;
            mCollider = collider;
            mContacts = contacts;
        }

        /// <summary>The other object of the collision.</summary>
        public GameObject gameObject => mGameObject;

        /// <summary>The other object's collider.</summary>
        public Collider2D collider => mCollider;

        public ContactPoint2D[] contacts => mContacts;
    }
}
