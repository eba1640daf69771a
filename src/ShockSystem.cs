/*
 * Calls PhoneVibration once per batch when the unique Shock flag is set, ignoring entities whose
 * flag was cleared before execution.
 */
using System.Collections.Generic;
using BLL;
using Entitas;

public class ShockSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext game;
    private readonly InputBLL inputBLL;

    public ShockSystem(Contexts contexts) : base(contexts.game)
    {
        game = contexts.game;
        inputBLL = new InputBLL();
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isShock;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Shock);
    }

    protected override void Execute(List<GameEntity> entities)
    {
        inputBLL.PhoneVibration();
    }
}
