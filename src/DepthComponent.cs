using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 深度
/// </summary>
[Unique]
public class DepthComponent : IComponent
{
    /// <summary>
	/// 层
	/// </summary>
    public int Floor;

    /// <summary>
    /// 距离
    /// </summary>
    public int Distance;
}
