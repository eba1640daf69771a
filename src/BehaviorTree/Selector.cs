/*
 * Ticks children in order within one call. It returns the first status that is not failure, or
 * failure once every child has failed.
 */
namespace BehaviorTree
{
    //选择器 有一个执行成功则返回成功，否则全部节点执行失败则返回失败
    public class Selector : Composite
    {
        protected Behavior m_CurrentChild;
        protected int CurrentIndex;

        public Selector()
        {
            onInitialize += Initialize;
            onUpdate += Update;
        }

        public virtual void Initialize()
        {
            CurrentIndex = 0;
            // Needs at least one child, because indexing an empty list throws
            // ArgumentOutOfRangeException.
            m_CurrentChild = m_Children[CurrentIndex];
        }

        public virtual Status Update()
        {
            // Calling Initialize here restarts every Update at the first child, so a child that
            // returned running is not resumed.
            Initialize();

            while (true)
            {
                Status status = m_CurrentChild.Tick();

                if (status != Status.BH_FAILURE)
                {
                    return status;
                }

                if (++CurrentIndex == m_Children.Count)
                {
                    return Status.BH_FAILURE;
                }

                m_CurrentChild = m_Children[CurrentIndex];
            }
        }
    }
}
