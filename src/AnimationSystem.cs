/*
 * Plays animations reactively: whenever an entity's Animation component is added or replaced, the
 * entity is collected, and on the next execute each collected entity that still has the component
 * is passed to AnimationBLL.AnimationPlay, which does the playing.
 */
using System.Collections.Generic;
using Entitas;
using BLL;

/// <summary>
/// 动画系统
/// </summary>
public class AnimationSystem : ReactiveSystem<GameEntity>
{
	private readonly GameContext game;
	
	private readonly AnimationBLL animationBLL;

	public AnimationSystem(Contexts contexts) : base(contexts.game)
	{
		game = contexts.game;

		animationBLL = new AnimationBLL();
    }

	/// <summary>
	/// 过滤器
	/// </summary>
	protected override bool Filter(GameEntity entity)
	{
		return entity.hasAnimation;
	}

	/// <summary>
	/// 触发器
	/// </summary>
	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Animation);
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var i in entities)
		{
			animationBLL.AnimationPlay(i);
		}
	}
}
