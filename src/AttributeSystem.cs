/*
 * Grants rewards when a monster or special brick that carries attributes and is marked for
 * destruction leaves play. Initialize builds one group per kind, each matching Attribute, Destroy
 * and that kind's marker component, and subscribes to the group's removal event. When an entity
 * drops out of its group, the handler passes the removed component, as an AttributeComponent, to
 * the matching GameRulesBLL reward method. An entity drops out when it is destroyed or loses one
 * of the matched components.
 */
using BLL;
using Entitas;

public class AttributeSystem : IInitializeSystem
{
    private readonly GameContext game;
    private readonly GameRulesBLL gameRulesBLL;

    public AttributeSystem(Contexts contexts)
    {
        game = contexts.game;
        gameRulesBLL = new GameRulesBLL();
    }

    void IInitializeSystem.Initialize()
    {
        // GetGroup returns the cached group for an equal matcher. Clearing its handlers before
        // subscribing keeps a repeated Initialize from attaching the same handler twice, and it
        // also drops any other handler on that group.
        var monsterGroup = game.GetGroup(GameMatcher.AllOf(GameMatcher.Attribute, GameMatcher.Destroy, GameMatcher.Monster));
        monsterGroup.RemoveAllEventHandlers();
        monsterGroup.OnEntityRemoved += OnMonsterEntityRemoved;

        var goldBrickGroup = game.GetGroup(GameMatcher.AllOf(GameMatcher.Attribute, GameMatcher.Destroy, GameMatcher.GoldBrick));
        goldBrickGroup.RemoveAllEventHandlers();
        goldBrickGroup.OnEntityRemoved += OnGoldBrickEntityRemoved;

        var toxicBrickGroup = game.GetGroup(GameMatcher.AllOf(GameMatcher.Attribute, GameMatcher.Destroy, GameMatcher.ToxicBrick));
        toxicBrickGroup.RemoveAllEventHandlers();
        toxicBrickGroup.OnEntityRemoved += OnToxicBrickEntityRemoved;

        var oxygenBrickGroup = game.GetGroup(GameMatcher.AllOf(GameMatcher.Attribute, GameMatcher.Destroy, GameMatcher.OxygenBrick));
        oxygenBrickGroup.RemoveAllEventHandlers();
        oxygenBrickGroup.OnEntityRemoved += OnOxygenBrickEntityRemoved;

        var unknownBrickGroup = game.GetGroup(GameMatcher.AllOf(GameMatcher.Attribute, GameMatcher.Destroy, GameMatcher.UnknownBrick));
        unknownBrickGroup.RemoveAllEventHandlers();
        unknownBrickGroup.OnEntityRemoved += OnUnknownBrickEntityRemoved;
    }

    private void OnMonsterEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        // The cast treats the component removed from the entity as the attribute component, which
        // the reward rule then reads after the entity has left the group.
        var attributeComponent = (AttributeComponent)component;
        gameRulesBLL.MonsterKillReward(attributeComponent);
    }

    private void OnGoldBrickEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        var attributeComponent = (AttributeComponent)component;
        gameRulesBLL.GoldBrickDestructionReward(attributeComponent);
    }

    private void OnToxicBrickEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        var attributeComponent = (AttributeComponent)component;
        gameRulesBLL.ToxicBrickDestructionReward(attributeComponent);
    }

    private void OnOxygenBrickEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        var attributeComponent = (AttributeComponent)component;
        gameRulesBLL.OxygenBrickDestructionReward(attributeComponent);
    }

    private void OnUnknownBrickEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        var attributeComponent = (AttributeComponent)component;
        // Only the unknown brick reward also receives the entity itself.
        gameRulesBLL.UnknownBrickDestructionReward(attributeComponent, entity);
    }
}
