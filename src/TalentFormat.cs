/*
 * Defines a talent. For a normal talent, each AttributeBoost entry is one purchasable level, and
 * entry n's Price is the cost of going from n to n+1 points. Awake talents use a fixed price of
 * 100 and complete at one point.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TalentFormat : Format
{
    public string Numbering;                            // 编号
    public string Name;                                 // 名称
    public string Description;                          // 描述
    public bool IsAwake;                                // 觉醒技能
    public List<AttributeBoost> AttributeBoost;         // 属性增幅
}

/// <summary>
/// 属性提升
/// </summary>
[Serializable]
public class AttributeBoost
{
    public AttributeType AttributeType;                 // 属性类型
    public NumericalModifyType ModifyType;              // 修改类型
    public float Value;                                 // 修改值
    public int Price;                                   // 价格
}
