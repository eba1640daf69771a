/*
 * Sets up a new run by opening the game window, resetting the unique board, falling speed and
 * gold, building the probability table and then creating the player role.
 */
using UnityEngine;
using Entitas;
using BLL;

public class GameStartSystem : IInitializeSystem
{
    readonly GameContext game;
    private readonly ItemBLL itemBLL;
    private readonly RoleControlBLL roleControlBLL;
    private readonly CreateGameBoardBLL createGameBoardBLL;

    public GameStartSystem(Contexts contexts)
    {
        game = contexts.game;
        itemBLL = new ItemBLL();
        roleControlBLL = new RoleControlBLL();
        createGameBoardBLL = new CreateGameBoardBLL();
    }

    public void Initialize()
    {
        Singleton<MenuManager>.Instance.Open("GameWindow");
        // Arguments follow the component's field order, giving serial number 0, 6 columns and gap
        // 3; this also triggers GameBoardSystem to build the board.
        game.ReplaceGameBoard(0, 6, 3);
        game.ReplaceFalling(0);
        game.ReplaceGold(0);
        createGameBoardBLL.InitProbabilityTable();
        roleControlBLL.CreateGameRole();
    }
}
