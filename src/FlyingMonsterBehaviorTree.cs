/*
 * Moves a flying monster back and forth along the board: one move behavior pushes it each tick in
 * mMovingTarget's direction, starting left, and reports success once the next column would leave
 * the board, while RefreshState, given in the move behavior's first callback slot, reverses the
 * direction.
 */
using UnityEngine;

public class FlyingMonsterBehaviorTree : BehaviorTree.BaseBehaviorTree
{
    BLL.MonsterAIBLL monsterAIBLL = new BLL.MonsterAIBLL();

    /// <summary>
    /// 移动目标
    /// </summary>
    private Vector2 mMovingTarget = Vector2.left;

    private GameEntity floorEntity;

    public override void Init(GameEntity entity)
    {
        this.Entity = entity;
        this.Driver = new BehaviorTree.Driver();
        this.Root = SetBehaviorTree();

        // Init expects the parent GameObject to be registered in the view container's EntityPool
        // under its instance ID.
        var container = Contexts.sharedInstance.game.viewContainer;
        var id = transform.parent.gameObject.GetInstanceID();
        floorEntity = container.EntityPool[id];
    }

    /// <summary>
    /// 移动行为
    /// </summary>
    private BehaviorTree.Status MoveAciton()
    {
        int columns = Contexts.sharedInstance.game.gameBoard.Columns;
        monsterAIBLL.DirectionMove(entity, mMovingTarget);

        // 在网格外立即停止移动
        int posX = (int)(transform.position.x + mMovingTarget.x);
        // The cast truncates toward zero: with 8 columns, moving right stops once x reaches 7,
        // while moving left stops only when x is 0 or less, since x = 0.4 gives (int)(-0.6) = 0.
        if (posX >= columns || posX < 0)
        {
            return BehaviorTree.Status.BH_SUCCESS;
        }

        return BehaviorTree.Status.BH_RUNNING;
    }

    /// <summary>
    /// 刷新当前行为状态,切换行为状态
    /// </summary>
    private void RefreshState()
    {
        mMovingTarget *= -1;
    }

    public override BehaviorTree.Behavior SetBehaviorTree()
    {
        BehaviorTree.Behavior move = new BehaviorTree.Behavior();
        move.AddEvent(RefreshState, MoveAciton);

        BehaviorTree.Sequence moveSeq = new BehaviorTree.Sequence();
        moveSeq.AddChilds(new BehaviorTree.Behavior[]
        {
        move,
    });


        BehaviorTree.Selector selector = new BehaviorTree.Selector();
        selector.AddChilds(new BehaviorTree.Behavior[]
    {
        moveSeq,
    });

        return selector;
    }
}
