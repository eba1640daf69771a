/*
 * Base class for nodes with an ordered child list. AddChilds appends children in argument order,
 * which is the order in which Selector and Sequence tick them.
 */
using System.Collections.Generic;

namespace BehaviorTree
{
    /// 复合节点
    public class Composite : Behavior
    {
        protected List<Behavior> m_Children;

        public Composite()
        {
            m_Children = new List<Behavior>();
        }
        
        public void AddChilds(params Behavior[] childs)
        {
            for (int i = 0; i < childs.Length; i++)
            {
                m_Children.Add(childs[i]);
            }
        }

        public int GetChildCount()
        {
            return m_Children.Count;
        }
    }
}
