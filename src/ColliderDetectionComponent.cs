using UnityEngine;
using Entitas;

/// <summary>
/// 碰撞检测组件
/// </summary>
[Game]
public class ColliderDetectionComponent : IComponent
{
    /// <summary>
	/// 刚体
	/// </summary>
    public Rigidbody2D Rigidbody2D;
	
	/// <summary>
	/// 碰撞检测
	/// </summary>
	public ColliderDetection Detection;
}
