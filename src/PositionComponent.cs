using UnityEngine;
using Entitas;

/// <summary>
/// 坐标组件
/// </summary>
[Game]
public class PositionComponent : IComponent
{
    public float x;
    public float y;

    /// <summary>
    /// 二维向量
    /// </summary>
    public Vector2 GetVector2
    {
        get
        {
            // Builds a new vector from x and y on each read.
            return new Vector2(x, y);
        }
    }
}
