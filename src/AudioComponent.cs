using UnityEngine;
using Entitas;

/// <summary>
/// 音频组件
/// </summary>
[Game]
public class AudioComponent : BaseAudioComponent
{
}
