/*
 * Runs a ranged monster's AI as a random state machine inside a behavior tree: RefreshState draws
 * the next state from BehaviorActionEnum, and the root selector tries an idle, a move and an
 * attack sequence, each opening with a check that passes only for its own state. The move and
 * attack sequences end with the shared idle behavior, so each action is followed by a wait whose
 * length RefreshState picked. mActionState, mStatePersists and mMovingTarget are the state these
 * callbacks share.
 */
using BLL;
using System;
using UnityEngine;

public class RangedMonsterBehaviorTree : BehaviorTree.BaseBehaviorTree
{
    BarrageBLL barrageBLL = new BarrageBLL();

    MonsterAIBLL monsterAIBLL = new MonsterAIBLL();

    /// <summary>
    /// 当前行为状态
    /// </summary>
    private BehaviorActionEnum mActionState;
    /// <summary>
    /// 当前行为状态持续时间
    /// </summary>
    private float mStatePersists;
    /// <summary>
    /// 移动目标
    /// </summary>
    private Vector2 mMovingTarget;

    private GameEntity floorEntity;

    public override void Init(GameEntity entity)
    {
        this.Entity = entity;
        this.Driver = new BehaviorTree.Driver();
        this.Root = SetBehaviorTree();

        // Init expects the parent GameObject's instance ID to be a key of the view container's
        // EntityPool; that entity's floor supplies the navigation table MoveAciton reads.
        var container = Contexts.sharedInstance.game.viewContainer;
        var id = transform.parent.gameObject.GetInstanceID();
        floorEntity = container.EntityPool[id];
    }
    /// <summary>
    /// 空闲行为判定
    /// </summary>
    /// <returns></returns>
    private BehaviorTree.Status IsIdleState()
    {
        if (mActionState.Equals(BehaviorActionEnum.Idle))
        {
            return BehaviorTree.Status.BH_SUCCESS;
        }
        return BehaviorTree.Status.BH_FAILURE;
    }
    /// <summary>
    /// 移动行为判定
    /// </summary>
    /// <returns></returns>
    private BehaviorTree.Status IsMoveState()
    {
        if (mActionState.Equals(BehaviorActionEnum.Move))
        {
            return BehaviorTree.Status.BH_SUCCESS;
        }
        return BehaviorTree.Status.BH_FAILURE;
    }
    /// <summary>
    /// 攻击行为判定
    /// </summary>
    /// <returns></returns>
    private BehaviorTree.Status IsAttackState()
    {
        if (mActionState.Equals(BehaviorActionEnum.Attack))
        {
            return BehaviorTree.Status.BH_SUCCESS;
        }
        return BehaviorTree.Status.BH_FAILURE;
    }
    /// <summary>
    /// 空闲状态
    /// </summary>
    private BehaviorTree.Status IdleWait()
    {
        // Counts down the duration RefreshState chose; with the initial 0 the first call already
        // succeeds.
        mStatePersists -= Time.deltaTime;
        if (mStatePersists <= 0)
        {
            return BehaviorTree.Status.BH_SUCCESS;
        }
        return BehaviorTree.Status.BH_RUNNING;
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
        GameObject[,] navigationTable = floorEntity.floor.NavigationTable;
        // Bounds are tested first so the table is never indexed outside its columns; movement also
        // stops when the row-0 cell at the next column is missing or destroyed, which Unity's bool
        // conversion reports as false, or when the row-1 cell there holds an object.
        if (posX >= columns || posX < 0 || !navigationTable[posX, 0] || navigationTable[posX, 1])
        {
            // The Move animation flag is switched off when stopping and back on while the move
            // keeps running.
            Entity.ReplaceAnimation("Move", false);
            return BehaviorTree.Status.BH_SUCCESS;
        }

        Entity.ReplaceAnimation("Move", true);
        return BehaviorTree.Status.BH_RUNNING;
    }


    /// <summary>
    /// 攻击行为
    /// </summary>
    private BehaviorTree.Status AttackPlayer()
    {
        var game = Contexts.sharedInstance.game;
        Entity.ReplaceAnimation("Attack", string.Empty);
        game.PlayAudio(Entity.audioAttackSource);
        Vector2 position = entity.view.Transform.position;
        string asset = "GT_Prefab_Item_Bullet";
        // Fires from the monster's own position with an upward direction, and reports success
        // every time.
        barrageBLL.FireBarrage(entity, position, asset, 3, 5, 4, 10, Vector3.up);

        return BehaviorTree.Status.BH_SUCCESS;
    }

    /// <summary>
    /// 刷新当前行为状态,切换行为状态
    /// </summary>
    /// <param name="status"></param>
    private void RefreshState(BehaviorTree.Status status)
    {
        mActionState = Common.EnumCommon.Random<BehaviorActionEnum>();

        if (mActionState.Equals(BehaviorActionEnum.Move))
        {
            // Random.Range(0, 2) with ints returns 0 or 1, so directionX is -1 or 1: 0*2-1 = -1
            // moves left, 1*2-1 = 1 moves right.
            float directionX = (UnityEngine.Random.Range(0, 2) * 2) - 1;
            mMovingTarget = new Vector2(directionX, 0.0f);
        }

        // 刷新行为状态持续时间，在此区间动态决定接下来的行为状态
        mStatePersists = UnityEngine.Random.Range(0.5f, 2.0f);
    }

    public override BehaviorTree.Behavior SetBehaviorTree()
    {
        BehaviorTree.Behavior isIdle = new BehaviorTree.Behavior();
        isIdle.AddEvent(null, IsIdleState);

        BehaviorTree.Behavior isMove = new BehaviorTree.Behavior();
        isMove.AddEvent(null, IsMoveState);

        BehaviorTree.Behavior isAttack = new BehaviorTree.Behavior();
        isAttack.AddEvent(null, IsAttackState);

        BehaviorTree.Behavior idle = new BehaviorTree.Behavior();
        // The same idle instance is a child of all three sequences, so the wait and its
        // RefreshState callback are shared by every path.
        idle.AddEvent(null, IdleWait, RefreshState);

        BehaviorTree.Behavior move = new BehaviorTree.Behavior();
        move.AddEvent(null, MoveAciton, RefreshState);

        BehaviorTree.Behavior attack = new BehaviorTree.Behavior();
        attack.AddEvent(null, AttackPlayer, RefreshState);

        BehaviorTree.Sequence idleSeq = new BehaviorTree.Sequence();
        idleSeq.AddChilds(new BehaviorTree.Behavior[]
        {
        isIdle,
        idle,
    });

        BehaviorTree.Sequence moveSeq = new BehaviorTree.Sequence();
        moveSeq.AddChilds(new BehaviorTree.Behavior[]
        {
        isMove,
        move,
        idle,
    });

        BehaviorTree.Sequence attackSeq = new BehaviorTree.Sequence();
        attackSeq.AddChilds(new BehaviorTree.Behavior[]
        {
        isAttack,
        attack,
        idle,
    });

        BehaviorTree.Selector selector = new BehaviorTree.Selector();
        selector.AddChilds(new BehaviorTree.Behavior[]
    {
        idleSeq,
        moveSeq,
        attackSeq,
    });

        return selector;
    }
}
