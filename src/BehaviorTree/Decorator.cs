/*
 * Decorator wraps a single child. Repeat ticks that child repeatedly within one tick until the
 * child is running, fails, or has succeeded m_Limit times, resetting it between passes.
 */
namespace BehaviorTree
{
//修饰器(装饰器)
    public class Decorator : Behavior
    {
        protected Behavior m_Child;

        public Decorator(Behavior child)
        {
            m_Child = child;
        }
    }
    
    /// 重复执行
    public class Repeat : Decorator
    {
        protected int m_Limit;
        protected int m_Counter;

        public Repeat(Behavior child, int Limit) : base(child)
        {
            SetLimit(Limit);
            // Initialize and Update are hooked into the base node's onInitialize and onUpdate
            // delegates.
            onInitialize += Initialize;
            onUpdate += Update;
        }

        public void SetLimit(int Limit)
        {
            m_Limit = Limit;
        }

        void Initialize()
        {
            m_Counter = 0; //计数
        }

        Status Update()
        {
            while (true)
            {
                m_Child.Tick();

                if (m_Child.GetStatus() == Status.BH_RUNNING)
                {
                    // Breaking out here ends the tick with BH_INVALID. m_Counter is not cleared,
                    // so completed passes still count.
                    break;
                }

                if (m_Child.GetStatus() == Status.BH_FAILURE)
                {
                    return Status.BH_FAILURE;
                }

                //修改int的值在同一条语句中
                if (++m_Counter == m_Limit)
                {
                    // With a limit of 3, the third success returns BH_SUCCESS. A limit of 0 or
                    // less never equals the incremented counter.
                    return Status.BH_SUCCESS;
                }

                // Resetting lets the child start fresh on the next pass.
                m_Child.Reset();
            }

            return Status.BH_INVALID;
        }
    }
}
