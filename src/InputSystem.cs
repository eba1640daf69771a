/*
 * Each frame, while the unique Input flag is set, reads input and moves the player role using only
 * its horizontal x value.
 */
using BLL;
using Entitas;
using UnityEngine;

public class InputSystem : IExecuteSystem
{
    readonly GameContext game;
    private readonly InputBLL inputBLL;
    private readonly RoleControlBLL roleControlBLL;

    public InputSystem(Contexts contexts)
    {
        game = contexts.game;
        inputBLL = new InputBLL();
        roleControlBLL = new RoleControlBLL();
    }

    void IExecuteSystem.Execute()
    {
        if (!game.isInput)
        {
            return;
        }

        var input = inputBLL.GetInput();
        roleControlBLL.RoleMovement(input.x);
    }
}
