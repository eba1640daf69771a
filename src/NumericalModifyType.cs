/// <summary>
/// 数值修改类型
/// </summary>
public enum NumericalModifyType
{
    /// <summary>
    /// 叠加类型
    /// </summary>
    Add = 0,
    /// <summary>
    /// 百分比加成类型
    /// </summary>
    PercentAdd = 1,
}
