/*
 * Unique context component holding the root Transform for views and a pool mapping GameObject
 * instance IDs to their entities.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;
using Entitas;

/// <summary>
/// 视图容器组件
/// </summary>
[Unique]
public class ViewContainerComponent : IComponent
{
    public Transform value;

    /// <summary>
    /// 视图实体池
    /// </summary>
    public Dictionary<int, GameEntity> EntityPool = new Dictionary<int, GameEntity>();
}
