/// <summary>
/// 实体音频组件扩展方法
/// </summary>
public static class EntityAudioExtensions
{
    /// <summary>
    /// 添加死亡音源组件
    /// </summary>
    public static void AddAudioDeathSource(this GameEntity entity, params string[] clips)
    {
        // The flag is true only when more than one clip is given. A single clip sets it to false.
        entity.AddAudioDeathSource(clips, clips.Length > 1);
    }
}
