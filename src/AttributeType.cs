/// <summary>
/// 属性类型
/// </summary>
public enum AttributeType
{
    /// <summary>
    /// Single-bit values, so several attributes can be combined into one flag mask.
    /// </summary>
    None = 0,
    /// <summary>
    /// 血量
    /// </summary>
    HealthValue = 1 << 0,
    /// <summary>
    /// 护盾
    /// </summary>
    ShieldValue = 1 << 1,
    /// <summary>
    /// 攻击力
    /// </summary>
    AttackPower = 1 << 2,
    /// <summary>
    /// 攻击防御
    /// </summary>
    AttackDefense = 1 << 3,
    /// <summary>
    /// 暴击率
    /// </summary>
    CritRate = 1 << 4,
    /// <summary>
    /// 暴击倍率
    /// </summary>
    CritMultiplier = 1 << 5,
    /// <summary>
    /// 移速
    /// </summary>
    MoveSpeed = 1 << 6,
    /// <summary>
    /// 血量回复
    /// </summary>
    HealthRecovery = 1 << 7,
    /// <summary>
    /// 血量偷取
    /// </summary>
    HealthSteal = 1 << 8,
    /// <summary>
    /// 护盾回复
    /// </summary>
    ShieldRecovery = 1 << 9,
    /// <summary>
    /// 氧气量
    /// </summary>
    OxygenValue = 1 << 10,
    /// <summary>
    /// 氧气消耗
    /// </summary>
    OxygenConsumption = 1 << 11,
    /// <summary>
    /// 氧气消耗乘数
    /// </summary>
    OxygenConsumptionMultiplier = 1 << 12,
}
