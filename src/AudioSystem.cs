/*
 * Plays sounds reactively: entities gain an Audio component, for example through the PlayAudio
 * extensions on the game context, get collected, and on the next execute each one that still has
 * Audio is handed to AudioBLL.PlayAudio.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using BLL;

/// <summary>
/// 音频系统
/// </summary>
public class AudioSystem : ReactiveSystem<GameEntity>
{
	private readonly GameContext game;
	
	private readonly AudioBLL audioBLL;

	public AudioSystem(Contexts contexts) : base(contexts.game)
	{
		game = contexts.game;

		audioBLL = new AudioBLL();
    }
	
	/// <summary>
	/// 过滤器
	/// </summary>
	protected override bool Filter(GameEntity entity)
	{
		return entity.hasAudio;
	}

	/// <summary>
	/// 触发器
	/// </summary>
	protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
	{
		return context.CreateCollector(GameMatcher.Audio);
	}

	protected override void Execute(List<GameEntity> entities)
	{
		foreach (var i in entities)
		{
			audioBLL.PlayAudio(i);
		}
	}
}
