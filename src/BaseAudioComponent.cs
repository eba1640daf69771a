using System.Linq;
using Entitas;

/// <summary>
/// 音频基础组件
/// </summary>
public abstract class BaseAudioComponent : IComponent
{
    /// <summary>
    /// 音效集
    /// </summary>
    public string[] clips;

    /// <summary>
    /// 播放默认音源
    /// </summary>
    public bool IsDefault;

    /// <summary>
    /// 音效名称
    /// </summary>
    public string[] clipNames
    {
        get
        {
            // Returns a copy, so changes to the result do not touch clips.
            return clips.Select(i => i).ToArray();
        }
    }
}
