/*
 * Advances a tree by ticking the given root once per Running call.
 */
namespace BehaviorTree
{
    //驱动器主要用来控制root的运行
    public class Driver
    {
        public void Running(Behavior root)
        {
            root.Tick();
        }
    }
}
