/*
 * Each frame moves the backdrop and then the floors by the current falling speed, which
 * GameStartSystem starts at zero.
 */
using BLL;
using Entitas;

public class GameBoardMotionSystem : IExecuteSystem
{
    readonly GameContext game;
    private readonly GameBoardControlBLL gameBoardControlBLL;

    public GameBoardMotionSystem(Contexts contexts)
    {
        game = contexts.game;
        gameBoardControlBLL = new GameBoardControlBLL();
    }

    void IExecuteSystem.Execute()
    {
        var speed = game.falling.Speed;
        gameBoardControlBLL.BackdropMotion(speed);
        gameBoardControlBLL.FloorMotion(speed);
    }
}
