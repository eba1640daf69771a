using System.Collections.Generic;
using UnityEngine;
using AbilitySystem.Numeric;
using BehaviorTree;

/// <summary>
/// 实体扩展方法
/// </summary>
public static class EntityExtensions
{
	/// <summary>
	/// A destroyed entity or a null one both count as empty.
	/// </summary>
	public static bool IsEmpty(this GameEntity entity)
	{
		return entity == null || entity.isEnabled == false;
	}

	/// <summary>
	/// 延迟销毁
	/// </summary>
	public static void Destroy(this GameEntity entity, float duration)
	{
		// The entity may already be gone when the timer fires, or reused for a new entity with
		// another creation index, so the flag is set only if the same entity is still alive.
		int creationIndex = entity.creationIndex;
		Timer.Register(duration, () => 
		{
			if (!entity.IsEmpty() && entity.creationIndex == creationIndex)
			{
				entity.isDestroy = true;
			}
		});
	}

	/// <summary>
	/// 设置信息组件
	/// </summary>
	public static InformationComponent SetInformation(this GameEntity entity, BrickFormat format)
	{
		// Grade starts at 0 and the description starts empty for every format.
		entity.AddInformation(format.Numbering, format.Name, 0, string.Empty);
		
		return entity.information;
	}

	/// <summary>
	/// 设置信息组件
	/// </summary>
	public static InformationComponent SetInformation(this GameEntity entity, PlacementFormat format)
	{
		entity.AddInformation(format.Numbering, format.Name, 0, string.Empty);

		return entity.information;
	}

	/// <summary>
	/// 设置信息组件
	/// </summary>
	public static InformationComponent SetInformation(this GameEntity entity, DroneFormat format)
	{
		entity.AddInformation(format.Numbering, format.Name, 0, string.Empty);

		return entity.information;
	}

	/// <summary>
	/// 设置属性组件
	/// </summary>
	public static AttributeComponent SetAttribute(this GameEntity entity)
	{
		entity.AddAttribute(new Dictionary<string, FloatNumeric>());
		
		return entity.attribute;
	}

	/// <summary>
	/// 设置属性组件
	/// </summary>
	public static AttributeComponent SetAttribute(this GameEntity entity, PlacementFormat format)
	{
		entity.AddAttribute(new Dictionary<string, FloatNumeric>());
		
		AttributeComponent component = entity.attribute;

		component.AddNumeric(AttributeType.HealthValue, format.HealthValue);
		component.AddNumeric(AttributeType.AttackPower, format.AttackPower);
		component.AddNumeric(AttributeType.AttackDefense, format.AttackDefense);
		component.AddNumeric(AttributeType.MoveSpeed, format.MoveSpeed);
		
		return entity.attribute;
	}

	/// <summary>
	/// 设置行为树组件
	/// </summary>
	public static BehaviorTreeComponent SetBehaviorTree(this GameEntity entity)
	{
		GameObject gameObject = entity.view.GameObject;

		Numbering.NumberingType numberingType;
		Numbering.NumberingAttribute numberingAttribute;
		string trunk;
		int sequence;

		// The trunk part of the numbering names the tree class. For a trunk of X, the type looked
		// up is "XBehaviorTree".
		Numbering.Analyze.Disassemble(entity.information.Numbering, out numberingType,  out numberingAttribute,  out trunk,  out sequence);

		System.Type type = System.Type.GetType($"{trunk}BehaviorTree");
		// Type.GetType returns null when no class has that name, and the tree is then null as
		// well.
		IBehaviorTree tree = gameObject.AddComponent(type) as IBehaviorTree;

		tree.Init(entity);

		// The tree is created already enabled.
		entity.AddBehaviorTree(true, tree);

		return entity.behaviorTree;
	}

	/// <summary>
	/// 替换动画
	/// </summary>
	public static void ReplaceAnimation(this GameEntity entity, string newAnimation, object newValue)
	{
		Animator animator = entity.animation.Animator;

		// Passes on the animator already stored on the entity, so only the name and value change.
		entity.ReplaceAnimation(animator, newAnimation, newValue);
	}
}
