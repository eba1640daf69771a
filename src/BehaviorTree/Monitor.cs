/*
 * A Parallel node whose conditions are always placed before its actions, whatever order they are
 * added in. The two policy counts go unchanged to the Parallel base.
 */
namespace BehaviorTree
{
    public class Monitor : Parallel
    {
        public Monitor(int SuccessPolicyCount, int FailurePolicyCount) : base(SuccessPolicyCount,FailurePolicyCount)
        {
        }

        /// <summary>
        /// 添加输入条件
        /// </summary>
        /// <param name="condition">条件</param>
        public void AddCondition(Behavior condition)
        {
            // Each new condition goes in front of earlier ones, so conditions end up in reverse
            // order of adding.
            m_Children.Insert(0, condition);
        }

        /// <summary>
        /// 添加行为
        /// </summary>
        /// <param name="action">行为</param>
        public void AddAction(Behavior action)
        {
            m_Children.Add(action);
        }
    }
}
