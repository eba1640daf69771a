namespace BehaviorTree
{
    public class Filter : Sequence
    {
        /// <summary>
        /// 添加输入条件
        /// </summary>
        /// <param name="condition">条件</param>
        public void AddCondition(Behavior condition)
        {
            // Goes to the front, so Sequence checks it before any action. A later condition runs
            // before earlier ones.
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
