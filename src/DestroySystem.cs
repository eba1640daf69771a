/*
 * Carries out destruction once an entity gains the Destroy flag. Any flagged entity is destroyed
 * outright, which strips its components and fires the removal events that other systems, such as
 * AttributeSystem, listen for. A flagged controllable player also flags the drill, the shield and,
 * if present, the drone, then opens the settlement window. A flagged floor is cleared and replaced
 * by a new bottom floor.
 */
using BLL;
using Entitas;

public class DestroySystem : IInitializeSystem
{
    private readonly GameContext game;
    private readonly RoleControlBLL roleControlBLL;
    private readonly CreateGameBoardBLL createGameBoardBLL;
    private readonly GameBoardControlBLL gameBoardControlBLL;
    private readonly GameWindowBLL gameWindowBLL;

    public DestroySystem(Contexts contexts)
    {
        game = contexts.game;
        roleControlBLL = new RoleControlBLL();
        createGameBoardBLL = new CreateGameBoardBLL();
        gameBoardControlBLL = new GameBoardControlBLL();
        gameWindowBLL = new GameWindowBLL();
    }

    void IInitializeSystem.Initialize()
    {
        var group = game.GetGroup(GameMatcher.AllOf(GameMatcher.Controllable, GameMatcher.Destroy));
        group.RemoveAllEventHandlers();
        group.OnEntityAdded += OnPlayeDestroyEntityAdded;

        var groupSoilDestroy =
            game.GetGroup(GameMatcher.AllOf(GameMatcher.Destroy, GameMatcher.Floor)
            );
        groupSoilDestroy.RemoveAllEventHandlers();
        groupSoilDestroy.OnEntityAdded += OnFloorDestroyEntityAdded;

        var groupDestroy = game.GetGroup(GameMatcher.Destroy);
        groupDestroy.RemoveAllEventHandlers();
        groupDestroy.OnEntityAdded += OnDestroyEntityAdded;
    }

    void OnDestroyEntityAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        entity.Destroy();
    }

    void OnPlayeDestroyEntityAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        // These flags put the drill and shield into the generic Destroy group, so
        // OnDestroyEntityAdded then destroys them as well.
        game.drillEntity.isDestroy = true;
        game.shieldEntity.isDestroy = true;

        // The drone is optional, so it is flagged only when the unique drone exists.
        if (game.isDrone)
        {
            game.droneEntity.isDestroy = true;
        }

        Singleton<MenuManager>.Instance.Open("SettlementWindow");
    }

    void OnFloorDestroyEntityAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        gameBoardControlBLL.ClearFloor(entity);
        createGameBoardBLL.CreateBottomFloor();
    }
}
