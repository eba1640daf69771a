using UnityEngine;
using Entitas;

/// <summary>
/// 攻击音源组件
/// </summary>
[Game]
public class AudioAttackSourceComponent : BaseAudioComponent
{
}
