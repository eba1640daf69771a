namespace BehaviorTree
{
    /// <summary>
    /// 并行器
    /// Ticks every child on each update; succeeds once the success count of children have
    /// succeeded, fails once the failure count have failed, and runs otherwise.
    /// </summary>
    public class Parallel : Composite
    {
        protected int m_SuccessPolicyCount;
        protected int m_FailurePolicyCount;

        public Parallel(int SuccessPolicyCount, int FailurePolicyCount)
        {
            m_SuccessPolicyCount = SuccessPolicyCount;
            m_FailurePolicyCount = FailurePolicyCount;
            onUpdate += Update;
        }

        Status Update()
        {
            int successCount = 0;
            int failureCount = 0;

            foreach (var child in m_Children)
            {
                Status status = child.Tick();

                if (status == Status.BH_SUCCESS && ++successCount == m_SuccessPolicyCount)
                {
                    return Status.BH_SUCCESS;
                }

                if (status == Status.BH_FAILURE && ++failureCount == m_FailurePolicyCount)
                {
                    return Status.BH_FAILURE;
                }
            }

            return Status.BH_RUNNING;
        }
    }
}
