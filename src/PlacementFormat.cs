/*
 * A serializable placement entry. AttackPower 2 and MoveSpeed 1 are the values kept whenever the
 * JSON leaves those members out.
 */
using System;

[Serializable]
public class PlacementFormat : Format
{
    public string Numbering;                // 编号
    public string Name;                     // 名称
    public PlacementsEnum Type;             // 类别
    public int HealthValue;                 // 生命值
    public int AttackDefense;               // 攻防
    public Probability Probability;         // 概率
    public int AttackPower = 2;             // 攻击力
    public float MoveSpeed = 1;             // 移动速度
}
