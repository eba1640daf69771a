/*
 * Builds the game board whenever the unique GameBoard component is added or replaced, as
 * GameStartSystem's ReplaceGameBoard call does.
 */
using System.Collections.Generic;
using BLL;
using Entitas;

public class GameBoardSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext game;
    readonly CreateGameBoardBLL gameBoardBLL;

    public GameBoardSystem(Contexts contexts) : base(contexts.game)
    {
        game = contexts.game;
        gameBoardBLL = new CreateGameBoardBLL();
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override ICollector<GameEntity>
        GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.GameBoard);
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // Runs once per batch, however many entities were collected, because the build takes none
        // of them.
        gameBoardBLL.CreateGameBoard();
    }
}
