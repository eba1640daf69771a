using UnityEngine;
using Entitas;

/// <summary>
/// 受伤音源组件
/// </summary>
[Game]
public class AudioInjuriedSourceComponent : BaseAudioComponent
{
}
