/*
 * Drives a floating cannon that fires, waits and fires again: the root selector holds one sequence
 * of a fire behavior followed by an idle behavior. Attack spawns a bullet from every child
 * transform of the cannon's view, passing the controllable entity and a downward direction, and
 * RefreshState, registered with the fire behavior, rearms the idle countdown to 0.5 seconds.
 */
using UnityEngine;

public class FloatingCannonBehaviorTree : BehaviorTree.BaseBehaviorTree
{
    /// <summary>
    /// 当前行为状态持续时间
    /// </summary>
    private float mStatePersists;

    BLL.BarrageBLL barrageBLL = new BLL.BarrageBLL();

    /// <summary>
    /// 空闲状态
    /// </summary>
    private BehaviorTree.Status IdleWait()
    {
        mStatePersists -= Time.deltaTime;
        if (mStatePersists <= 0)
        {
            return BehaviorTree.Status.BH_SUCCESS;
        }
        return BehaviorTree.Status.BH_RUNNING;
    }

    /// <summary>
    /// 攻击行为
    /// </summary>
    private BehaviorTree.Status Attack()
    {
        var controllable = Contexts.sharedInstance.game.controllableEntity;
        // With no controllable entity the attack reports failure and fires nothing.
        if (controllable.IsEmpty())
        {
            return BehaviorTree.Status.BH_FAILURE;
        }
        string barragePrefab = "GT_Prefab_Item_Bullet_00000001";
        // Enumerating a Transform visits its direct children, so each child acts as one muzzle.
        foreach (Transform point in entity.view.Transform)
        {
            Vector2 position = point.position;
            barrageBLL.FireBarrage(controllable, position, barragePrefab, 1, 2, 6, 0, Vector3.down);
        }
        return BehaviorTree.Status.BH_SUCCESS;
    }


    /// <summary>
    /// 刷新当前行为状态,切换行为状态
    /// </summary>
    /// <param name="status"></param>
    private void RefreshState(BehaviorTree.Status status)
    {
        mStatePersists = 0.5f;
    }

    public override void Init(GameEntity entity)
    {
        this.Entity = entity;
        this.Driver = new BehaviorTree.Driver();
        this.Root = SetBehaviorTree();
    }

    public override BehaviorTree.Behavior SetBehaviorTree()
    {
        BehaviorTree.Behavior idle = new BehaviorTree.Behavior();
        idle.AddEvent(null, IdleWait);

        BehaviorTree.Behavior fire = new BehaviorTree.Behavior();
        fire.AddEvent(null, Attack, RefreshState);

        BehaviorTree.Sequence fireSequence = new BehaviorTree.Sequence();
        fireSequence.AddChilds(new BehaviorTree.Behavior[]
        {
            fire,
            idle,
        });


        BehaviorTree.Selector selector = new BehaviorTree.Selector();
        selector.AddChilds(new BehaviorTree.Behavior[]
        {
            fireSequence,
        });

        return selector;
    }
}
