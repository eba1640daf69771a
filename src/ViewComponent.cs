using UnityEngine;
using Entitas;

/// <summary>
/// 视图组件
/// </summary>
[Game]
public class ViewComponent : IComponent
{
    /// <summary>
    /// 游戏物体
    /// </summary>
    public GameObject GameObject;

    /// <summary>
    /// 坐标轴
    /// </summary>
    public Transform Transform
    {
        get
        {
            // The view needs a non-null GameObject. Reading this with a destroyed object fails.
            return GameObject.transform;
        }
    }

    /// <summary>
    /// 父级transform
    /// </summary>
    public Transform Parent
    {
        get
        {
            return Transform.parent;
        }
    }
}
