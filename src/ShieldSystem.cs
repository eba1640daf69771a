/*
 * Refreshes the shield once per batch whenever the Shield component is added or replaced, skipping
 * entities that have since lost it.
 */
using System.Collections.Generic;
using BLL;
using Entitas;

public class ShieldSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext game;
    private readonly ItemBLL itemBLL;

    public ShieldSystem(Contexts contexts) : base(contexts.game)
    {
        game = contexts.game;
        itemBLL = new ItemBLL();
    }

    protected override bool Filter(GameEntity entity)
    {
        // If every collected entity lost its shield before execution, nothing passes the filter
        // and no refresh runs.
        return entity.hasShield;
    }

    protected override ICollector<GameEntity>
        GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher
            .Shield);
    }

    protected override void Execute(List<GameEntity> entities)
    {
        itemBLL.RefreshShield();
    }
}
