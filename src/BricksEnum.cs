/// <summary>
/// 砖块种类
/// </summary>
public enum BricksEnum
{
    /// <summary>
    /// Values skip bit 0; Null is the only zero value.
    /// </summary>
    Null = 0,
    /// <summary>
    /// 普通砖块
    /// </summary>
    OrdinaryBrick = 1<<1,
    /// <summary>
    /// 金砖
    /// </summary>
    GoldBrick = 1<<2,
    /// <summary>
    /// 毒砖
    /// </summary>
    ToxicBrick = 1<<3,
    BlackBrick=1<<4,
    /// <summary>
    /// 氧气砖
    /// </summary>
    OxygenBrick=1<<5,

    /// <summary>
    /// Names with no doc comment carry no stated meaning.
    /// </summary>
    UnknownBrick=1<<6

}
