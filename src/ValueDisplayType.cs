/// <summary>
/// 值显示类型
/// </summary>
public enum ValueDisplayType
{
    /// <summary>
    /// 伤害
    /// </summary>
    Injuried = 0,
    /// <summary>
    /// 回复
    /// </summary>
    Recover = 1 << 1,
    /// <summary>
    /// 护盾抵消伤害
    /// </summary>
    ShieldDamaged = 1 << 2,

    /// <summary>
    /// Injuried is zero and other values start at bit 1.
    /// </summary>
    Gold = 1 << 3,
}
