/// <summary>
/// 碰撞检测配置
/// </summary>
public static class ColliderDetectionConfig 
{
    /// <summary>
    /// 角色弹跳
    /// </summary>
    public const string ROLE_BOUNCE = "人物弹跳";
    /// <summary>
    /// 角色攻击
    /// </summary>
    public const string ROLE_ATTACK = "人物攻击";
    /// <summary>
    /// 踩到地刺
    /// </summary>
    public const string STEPPED_ON_SPIKEWEED = "踩到地刺";
    /// <summary>
    /// 触碰怪物
    /// </summary>
    public const string TOUCH_THE_MONSTER = "触碰怪物";
    /// <summary>
    /// 到达地板
    /// </summary>
    public const string ARRIVAL_FLOOR = "到达楼层";
    /// <summary>
    /// 地砖碰撞下降
    /// </summary>
    public const string BRICKS_HIT_SINK = "地砖碰撞下降";
    /// <summary>
    /// 子弹碰撞
    /// </summary>
    public const string BULLET_HIT = "子弹命中";
}
