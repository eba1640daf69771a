using UnityEngine;
using Entitas;

/// <summary>
/// 窒息音源组件
/// </summary>
[Game]
public class AudioSuffocateSourceComponent : BaseAudioComponent
{
}
