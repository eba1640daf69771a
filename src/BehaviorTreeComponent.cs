using UnityEngine;
using Entitas;
using BehaviorTree;

/// <summary>
/// 行为树组件
/// </summary>
[Game]
public class BehaviorTreeComponent : IComponent
{
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool IsEnable;
	
	/// <summary>
	/// 行为树
	/// </summary>
	public IBehaviorTree BehaviorTree;
}
