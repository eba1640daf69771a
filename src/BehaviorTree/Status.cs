/*
 * Node result codes; a default-initialised Status is BH_INVALID, since that member is zero.
 */
namespace BehaviorTree
{
    /// <summary>
    /// 状态
    /// </summary>
    public enum Status
    {
        BH_INVALID = 0,
        BH_SUCCESS = 1,
        BH_FAILURE = 2,
        BH_RUNNING = 3,
        BH_ABORTED = 4
    }
}
