using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 摄像机组件
/// </summary>
[Unique]
public class CameraComponent : IComponent
{
    /// <summary>
    /// 最小宽度
    /// </summary>
    public float MinWidth;

    /// <summary>
    /// 最大宽度
    /// </summary>
    public float MaxWidth;
}
