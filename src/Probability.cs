/*
 * A serializable group of four floats attached to brick and placement entries.
 */
using System;

[Serializable]
public class Probability
{
    public float Value;                 //概率大小
    public float MaxValue;              //概率上限
    public float MinValue;              //概率下限
    public float Amplitude;             //概率浮动幅度
}
