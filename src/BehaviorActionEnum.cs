/// <summary>
/// 行为动作枚举
/// </summary>
public enum BehaviorActionEnum
{
    /// <summary>
    /// Move starts at bit 1, so bit 0 stays unused.
    /// </summary>
    Idle = 0,
    Move = 1<<1,
    Attack = 1<<2,
}
