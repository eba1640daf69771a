using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 退出时删除组件
/// </summary>
[Unique]
public class DeleteOnExitComponent : IComponent
{
}
