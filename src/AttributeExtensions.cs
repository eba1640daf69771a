/*
 * Builds and reads an AttributeComponent's table of FloatNumeric values, keyed by the string name
 * of an AttributeType; Init seeds a default set through AddNumeric, GetNumeric reads entries back
 * by that name, and IsDeath checks health.
 */
using AbilitySystem.Numeric;
using UnityEngine;

/// <summary>
/// 属性组件扩展方法（生命值，攻击，防御等）
/// </summary>
public static class AttributeExtensions
{
    public static void Init(this AttributeComponent component)
    {
        // Each call adds a new key, so calling Init twice on one component throws on the first
        // duplicate, ShieldValue.
        component.AddNumeric(AttributeType.ShieldValue, 3);
        component.AddNumeric(AttributeType.AttackPower, 1);
        component.AddNumeric(AttributeType.AttackDefense, 0);
        component.AddNumeric(AttributeType.MoveSpeed, 5);
        component.AddNumeric(AttributeType.ShieldRecovery, 3);
        component.AddNumeric(AttributeType.OxygenValue, 100);
        component.AddNumeric(AttributeType.OxygenConsumption, 1);
        component.AddNumeric(AttributeType.OxygenConsumptionMultiplier, 3);
    }

    /// <summary>
    /// 添加数值
    /// </summary>
    /// <param name="component"></param>
    /// <param name="attributeType"></param>
    /// <param name="baseValue"></param>
    public static FloatNumeric AddNumeric(this AttributeComponent component, AttributeType attributeType, float baseValue)
    {
        FloatNumeric numeric = new FloatNumeric();
        numeric.SetBase(baseValue);

        // Dictionary.Add throws if the name is already present; the key is the enum name, e.g.
        // AttributeType.MoveSpeed is stored as "MoveSpeed".
        component.attributeNameNumerics.Add(attributeType.ToString(), numeric);

        return numeric;
    }

    /// <summary>
    /// 获取属性数值
    /// </summary>
    /// <param name="component"></param>
    /// <param name="attributeName"></param>
    /// <returns></returns>
    public static FloatNumeric GetNumeric(this AttributeComponent component, string attributeName)
    {
        // Throws KeyNotFoundException for a name that was never added.
        return component.attributeNameNumerics[attributeName];
    }

    /// <summary>
    /// 判断是否死亡
    /// </summary>
    /// <param name="component"></param>
    /// <returns></returns>
    public static bool IsDeath(this AttributeComponent component)
    {
        return component.HealthValue.Value <= 0;
    }
}
