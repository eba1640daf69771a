/*
 * Attaches collision detection to an entity and manages named callbacks on it.
 * SetColliderDetection must run first, after the entity has a View, since it reads the view's
 * GameObject for a ColliderDetection and a Rigidbody2D and stores both in a ColliderDetection
 * component. The add and remove methods then edit four string-keyed callback dictionaries held by
 * that ColliderDetection: trigger enter, collision enter, collision stay and collision exit. Every
 * one of them does nothing when the entity has no ColliderDetection component, and keys are
 * independent per dictionary, so one key can name both an enter and an exit callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实体碰撞检测扩展方法
/// </summary>
public static class EntityColliderExtensions
{
	/// <summary>
	/// 设置碰撞检查组件
	/// </summary>
	public static ColliderDetectionComponent SetColliderDetection(this GameEntity entity)
	{
		// The GameObject needs a ColliderDetection for the add and remove methods to work, since
		// they read its dictionaries directly.
		Component component = entity.view.GameObject.transform;

		ColliderDetection detection = component.GetComponent<ColliderDetection>();
		Rigidbody2D rigidbody2D = component.GetComponent<Rigidbody2D>();

		// AddColliderDetection throws if the entity already has the component, so this is called
		// once per entity.
		entity.AddColliderDetection(rigidbody2D, detection);

		return entity.colliderDetection;
	}

    /// <summary>
    /// 添加进入触发事件
    /// </summary>
    public static void AddTriggerEnterAction(this GameEntity entity, string key, Action<ColliderDetection, Collider2D> action)
	{
		// Without the component the call is ignored, so callbacks registered before
		// SetColliderDetection are lost.
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collider2D>> actions = entity.colliderDetection.Detection.TriggerEnterActions;

		// A key already present keeps its first action and the new one is dropped, so to swap a
		// callback remove the key first.
		if (!actions.ContainsKey(key))
		{
			actions.Add(key, action);
		}
	}

	/// <summary>
	/// 移除进入触发事件
	/// </summary>
	public static void RemoveTriggerEnterAction(this GameEntity entity, string key)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collider2D>> actions = entity.colliderDetection.Detection.TriggerEnterActions;

		// Removing an unknown key is a silent no-op.
		if (actions.ContainsKey(key))
		{
			actions.Remove(key);
		}
	}

    /// <summary>
    /// 添加进入碰撞事件
    /// </summary>
    public static void AddCollisionEnterAction(this GameEntity entity, string key, Action<ColliderDetection, Collision2D> action)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collision2D>> actions = entity.colliderDetection.Detection.CollisionEnterActions;

		if (!actions.ContainsKey(key))
		{
			actions.Add(key, action);
		}
	}

	/// <summary>
	/// 移除进入碰撞事件
	/// </summary>
	public static void RemoveCollisionEnterAction(this GameEntity entity, string key)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collision2D>> actions = entity.colliderDetection.Detection.CollisionEnterActions;

		if (actions.ContainsKey(key))
		{
			actions.Remove(key);
		}
	}

    /// <summary>
    /// 添加碰撞持续事件
    /// </summary>
    public static void AddCollisionStayAction(this GameEntity entity, string key, Action<ColliderDetection, Collision2D> action)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collision2D>> actions = entity.colliderDetection.Detection.CollisionStayActions;

		if (!actions.ContainsKey(key))
		{
			actions.Add(key, action);
		}
	}

	/// <summary>
	/// 移除碰撞持续事件
	/// </summary>
	public static void RemoveCollisionStayAction(this GameEntity entity, string key)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collision2D>> actions = entity.colliderDetection.Detection.CollisionStayActions;

		if (actions.ContainsKey(key))
		{
			actions.Remove(key);
		}
	}

    /// <summary>
    /// 添加碰撞离开事件
    /// </summary>
    public static void AddCollisionExitAction(this GameEntity entity, string key, Action<ColliderDetection, Collision2D> action)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collision2D>> actions = entity.colliderDetection.Detection.CollisionExitActions;

		if (!actions.ContainsKey(key))
		{
			actions.Add(key, action);
		}
	}

	/// <summary>
	/// 移除碰撞离开事件
	/// </summary>
	public static void RemoveCollisionExitAction(this GameEntity entity, string key)
	{
		if (!entity.hasColliderDetection)
		{
			return;
		}

		Dictionary<string, Action<ColliderDetection, Collision2D>> actions = entity.colliderDetection.Detection.CollisionExitActions;

		if (actions.ContainsKey(key))
		{
			actions.Remove(key);
		}
	}
}
