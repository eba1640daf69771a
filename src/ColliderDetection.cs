/*
 * Lets other code hook into this object's 2D physics callbacks by name: each Unity trigger or
 * collision message calls every action stored in the matching dictionary, passing this component
 * and the other collider or collision data. Setting an existing key through the indexer replaces
 * that handler, and removing the key stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ColliderDetection : MonoBehaviour
{
    #region 碰撞器
    /// <summary>
    /// Keys are only labels for adding and removing handlers; they are never matched against the
    /// colliding object.
    /// </summary>
    public Dictionary<string, Action<ColliderDetection, Collider2D>> TriggerEnterActions = new Dictionary<string, Action<ColliderDetection, Collider2D>>();
    public Dictionary<string, Action<ColliderDetection, Collider2D>> TriggerStayActions = new Dictionary<string, Action<ColliderDetection, Collider2D>>();
    public Dictionary<string, Action<ColliderDetection, Collider2D>> TriggerExitActions = new Dictionary<string, Action<ColliderDetection, Collider2D>>();

    public Dictionary<string, Action<ColliderDetection, Collision2D>> CollisionEnterActions = new Dictionary<string, Action<ColliderDetection, Collision2D>>();
    public Dictionary<string, Action<ColliderDetection, Collision2D>> CollisionStayActions = new Dictionary<string, Action<ColliderDetection, Collision2D>>();
    public Dictionary<string, Action<ColliderDetection, Collision2D>> CollisionExitActions = new Dictionary<string, Action<ColliderDetection, Collision2D>>();

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Iterating a ToArray snapshot lets a handler add or remove entries, its own included,
        // during dispatch without breaking the loop; the call order follows the dictionary's
        // enumeration, which does not promise registration order.
        foreach (var action in TriggerEnterActions.Values.ToArray())
        {
            action.Invoke(this, collision);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        foreach (var action in TriggerStayActions.Values.ToArray())
        {
            action.Invoke(this, collision);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        foreach (var action in TriggerExitActions.Values.ToArray())
        {
            action.Invoke(this, collision);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        foreach (var action in CollisionEnterActions.Values.ToArray())
        {
            action.Invoke(this, collision);
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        foreach (var action in CollisionStayActions.Values.ToArray())
        {
            action.Invoke(this, collision);
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        foreach (var action in CollisionExitActions.Values.ToArray())
        {
            action.Invoke(this, collision);
        }
    }
    #endregion
}
