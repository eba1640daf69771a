/// <summary>
/// 游戏数据集扩展函数
/// </summary>
public static class ContextExtensions
{
	#region 播放音效

	/// <summary>
	/// 播放音效
	/// </summary>
	public static GameEntity PlayAudio(this GameContext context, BaseAudioComponent source)
    {
		// Each call makes a fresh entity carrying only an Audio component; the audio system
		// collects it and plays the source's whole clip set with the source's IsDefault flag.
		GameEntity entity = context.CreateEntity();
		entity.AddAudio(source.clips, source.IsDefault);

		return entity;
	}

	/// <summary>
	/// 播放音效
	/// </summary>
	public static GameEntity PlayAudio(this GameContext context, BaseAudioComponent source, string numbering)
	{
		GameEntity entity = context.CreateEntity();
		// Plays just the one clip named by numbering in place of the source's set, keeping only
		// the source's IsDefault flag.
		entity.AddAudio(new string[] { numbering }, source.IsDefault);

		return entity;
	}

    /// <summary>
    /// 播放音效
    /// </summary>
    public static GameEntity PlayAudio(this GameContext context, string numbering, bool isDefault)
    {
        // Needs no source component; the caller gives the clip and the IsDefault flag directly.
        GameEntity entity = context.CreateEntity();
        entity.AddAudio(new string[] { numbering }, isDefault);

        return entity;
    }

    #endregion

    /// <summary>
    /// 播放特效
    /// </summary>
    public static GameEntity PlaySpecialEffect(this GameContext context, BaseSpecialEffectComponent effect)
	{
		// Same pattern for effects: a new entity with a SpecialEffect component taking the
		// effect's list, position and parent.
		GameEntity entity = context.CreateEntity();
		entity.AddSpecialEffect(effect.Effects, effect.Pos, effect.Parent);

		return entity;
	}

	/// <summary>
	/// 播放特效
	/// </summary>
	public static GameEntity PlaySpecialEffect(this GameContext context, BaseSpecialEffectComponent effect, string numbering)
	{
		GameEntity entity = context.CreateEntity();
		entity.AddSpecialEffect(new string[] { numbering }, effect.Pos, effect.Parent);

		return entity;
	}
}
