using System;

namespace BehaviorTree
{
    /// <summary>
    /// 行为节点
    /// Tick runs onInitialize unless the node is already running, then onUpdate, then onTerminate
    /// once the status is no longer running.
    /// </summary>
    public class Behavior
    {
        protected Action onInitialize;
        protected Func<Status> onUpdate;
        protected Action<Status> onTerminate;
        protected Status m_Status;

        public Behavior()
        {
            m_Status = Status.BH_INVALID;
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="onInitialize">开始时调用，可为空</param>
        /// <param name="onUpdate">每次Tick调用，返回状态</param>
        /// <param name="onTerminate">结束时调用，可为空</param>
        public void AddEvent(Action onInitialize, Func<Status> onUpdate, Action<Status> onTerminate = null)
        {
            this.onInitialize += onInitialize;
            this.onUpdate += onUpdate;
            this.onTerminate += onTerminate;
        }

        public Status Tick()
        {
            if (m_Status != Status.BH_RUNNING)
            {
                onInitialize?.Invoke();
            }

            m_Status = onUpdate != null ? onUpdate() : Status.BH_INVALID;

            if (m_Status != Status.BH_RUNNING)
            {
                onTerminate?.Invoke(m_Status);
            }

            return m_Status;
        }

        public Status GetStatus()
        {
            return m_Status;
        }

        public void Reset()
        {
            m_Status = Status.BH_INVALID;
        }
    }
}
