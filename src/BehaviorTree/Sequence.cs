/*
 * Ticks children in order and returns the first status other than success, or success once all
 * children succeed.
 */
namespace BehaviorTree
{
    //序列器 按顺序执行 有一个执行失败则返回失败，所有节点都成功则返回成功
    public class Sequence : Composite
    {
        protected Behavior m_CurrentChild;
        protected int CurrentIndex;

        public Sequence()
        {
            onInitialize += Initialize;
            onUpdate += Update;
        }

        public virtual void Initialize()
        {
            CurrentIndex = 0;
            // Needs at least one child, because indexing an empty list throws.
            m_CurrentChild = m_Children[CurrentIndex];
        }


        public virtual Status Update()
        {
            // Update does not reset CurrentIndex itself, so it continues from wherever Initialize
            // last left it.
            while (true)
            {
                Status status = m_CurrentChild.Tick();

                if (status != Status.BH_SUCCESS)
                {
                    return status;
                }

                //修改int的值在同一条语句中
                if (++CurrentIndex == m_Children.Count)
                {
                    // With three children that all succeed, CurrentIndex goes 1, 2, 3 and then
                    // equals Count.
                    return Status.BH_SUCCESS;
                }

                m_CurrentChild = m_Children[CurrentIndex];
            }
        }
    }
}
