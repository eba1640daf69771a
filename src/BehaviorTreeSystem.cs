/*
 * Ticks behavior trees every frame: for each entity with a BehaviorTree component whose IsEnable
 * flag is set, the tree's root behavior is passed to its driver's Running call; disabled trees are
 * skipped but stay in the group.
 */
using UnityEngine;
using Entitas;

/// <summary>
/// 行为树系统
/// </summary>
public class BehaviorTreeSystem : IExecuteSystem
{
	private readonly GameContext game;

	private readonly IGroup<GameEntity> behaviorTreeGroup;

	public BehaviorTreeSystem(Contexts contexts)
	{
		game = contexts.game;

        behaviorTreeGroup = game.GetGroup(GameMatcher.BehaviorTree);
	}

	/// <summary>
	/// 执行
	/// </summary>
	public void Execute()
	{
        foreach (GameEntity entity in behaviorTreeGroup.GetEntities())
        {
            if (entity.behaviorTree.IsEnable)
            {
                BehaviorTree.IBehaviorTree behaviorTree = entity.behaviorTree.BehaviorTree;

                BehaviorTree.Behavior behavior = behaviorTree.Root;
                behaviorTree.Driver.Running(behavior);
            }
        }
    }
}
