/*
 * Creates an entity with View and Position for a GameObject; Position takes local x and y, drops
 * z, and is zero for a null or destroyed object.
 */
using UnityEngine;
/// <summary>
/// 游戏物体扩展方法
/// </summary>
public static class GameObjectExtensions
{
    /// <summary>
    /// 设置成实体
    /// </summary>
    public static GameEntity SetConstitute(this GameObject gameObject, GameContext context)
    {
        Vector3 position = gameObject ? gameObject.transform.localPosition : Vector3.zero;

        GameEntity entity = context.CreateEntity();

        entity.AddView(gameObject);
        entity.AddPosition(position.x, position.y);

        return entity;
    }
}
