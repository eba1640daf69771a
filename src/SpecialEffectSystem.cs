/*
 * Plays a special effect for each entity whose SpecialEffect component was added or replaced and
 * is still present at execution.
 */
using System.Collections.Generic;
using BLL;
using Entitas;
using UnityEngine;

public class SpecialEffectSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext game;
    private readonly SpecialEffectBLL specialEffectBLL;

    public SpecialEffectSystem(Contexts contexts) : base(contexts.game)
    {
        game = contexts.game;
        specialEffectBLL = new SpecialEffectBLL();
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasSpecialEffect;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.SpecialEffect);
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // Unlike the shield and shock systems, each collected entity gets its own call here.
        foreach (var entity in entities)
        {
            specialEffectBLL.PlaySpecialEffect(entity);
        }
    }
}
