using UnityEngine;
using Entitas;

/// <summary>
/// 鼠标检测组件
/// </summary>
[Game]
public class MouseDetectionComponent : IComponent
{
	/// <summary>
	/// 鼠标检测
	/// </summary>
	public MouseDetection Detection;
}
