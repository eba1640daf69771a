/*
 * A serializable brick entry, keyed by Numbering once it is loaded into BrickDataConfig, with a
 * BricksEnum category, integer stats and a nested Probability.
 */
using System;

[Serializable]
public class BrickFormat : Format
{
    public string Numbering;                                        // 编号
    public string Name;                                             // 名称
    public BricksEnum Type;                                         // 类别
    public int HealthValue;                                         // 生命值
    public int AttackDefense;                                       // 攻防
    public int EffectValue;                                         // 效果值
    public Probability Probability;                                 // 概率
}
