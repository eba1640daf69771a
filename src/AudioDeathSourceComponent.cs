using UnityEngine;
using Entitas;

/// <summary>
/// 死亡音源组件
/// </summary>
[Game]
public class AudioDeathSourceComponent : BaseAudioComponent
{
}
