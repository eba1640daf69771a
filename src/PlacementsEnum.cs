/// <summary>
/// 布局枚举
/// </summary>
public enum PlacementsEnum
{
    /// <summary>
    /// Values start at bit 1, like BricksEnum.
    /// </summary>
    Null = 0,
    /// <summary>
    /// 地刺
    /// </summary>
    Spikeweed = 1 << 1,
    /// <summary>
    /// 远程怪物
    /// </summary>
    RangedMonster = 1 << 2,

    FlyingMonster=1<<3,
}
