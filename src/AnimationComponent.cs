using UnityEngine;
using Entitas;

/// <summary>
/// 动画组件
/// </summary>
[Game]
public class AnimationComponent : IComponent
{
	/// <summary>
	/// 动画状态机组件
	/// </summary>
	public Animator Animator;

	/// <summary>
	/// 动画名称
	/// </summary>
	public string Animation;

	/// <summary>
	/// 动画参数值
	/// </summary>
	public object Value;
}
