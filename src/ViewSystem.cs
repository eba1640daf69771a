/*
 * Keeps view GameObjects in step with View components. Initialize creates a "Views" root and a
 * fresh pool in the unique ViewContainer, then subscribes to the View group: an added View
 * registers its entity under the GameObject's instance ID and parents a root-level object under
 * "Views"; a removed View drops the entry and destroys the GameObject.
 */
using UnityEngine;
using Entitas;

/// <summary>
/// 视图系统
/// </summary>
public class ViewSystem : IInitializeSystem
{
    private readonly GameContext game;

    private readonly IGroup<GameEntity> viewGroup;

    public ViewSystem(Contexts contexts)
    {
        game = contexts.game;

        viewGroup = game.GetGroup(GameMatcher.View);
        // GetGroup returns the context's shared group for the matcher, so clearing here stops a
        // second ViewSystem on the same context from running the handlers twice.
        viewGroup.RemoveAllEventHandlers();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void IInitializeSystem.Initialize()
    {
        game.ReplaceViewContainer(new GameObject("Views").transform, 
            new System.Collections.Generic.Dictionary<int, GameEntity>());

        // Only later additions fire this; entities already holding a View are not pooled or
        // reparented.
        viewGroup.OnEntityAdded += OnViewEntityAdded;
        viewGroup.OnEntityRemoved += OnViewEntityRemoved;
    }

    /// <summary>
    /// 视图实体添加时
    /// </summary>
    private void OnViewEntityAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (!game.hasViewContainer)
        {
            return;
        }

        ViewComponent viewComponent = (ViewComponent)component;

        ViewContainerComponent containerComponent = game.viewContainer;

        int key = viewComponent.GameObject.GetInstanceID();
        
        if (!containerComponent.EntityPool.ContainsKey(key))
        {
            containerComponent.EntityPool.Add(key, entity);
        }

        Transform transform = viewComponent.GameObject.transform;
        
        if (!transform.parent)
        {
            transform.SetParent(containerComponent.value);
        }
    }

    /// <summary>
    /// 视图实体移除时
    /// </summary>
    private void OnViewEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (!game.hasViewContainer)
        {
            return;
        }

        ViewComponent viewComponent = (ViewComponent)component;

        ViewContainerComponent containerComponent = game.viewContainer;

        GameObject gameObject = viewComponent.GameObject;
        int key = gameObject.GetInstanceID();
        
        containerComponent.EntityPool.Remove(key);
        
        Object.Destroy(gameObject);
    }
}
