/*
 * Contract for a behaviour tree bound to one game entity, holding its driver and root behavior.
 */
namespace BehaviorTree
{
    /// <summary>
    /// 行为树接口
    /// </summary>
    public interface IBehaviorTree
    {
        GameEntity Entity { get; set; }
        Driver Driver { get; set; }
        Behavior Root { get; set; }

        void Init(GameEntity entity);
        Behavior SetBehaviorTree();
    }

}
