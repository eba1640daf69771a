/*
 * Runs the per-frame game rules in a fixed order: bounds check, oxygen drain, shield recovery and
 * difficulty update, then the mouse-click sound.
 */
using UnityEngine;
using Entitas;
using BLL;

public class GameExecuteSystem : IExecuteSystem
{
    readonly GameContext game;
    private readonly AudioBLL audioBLL;
    private readonly GameRulesBLL gameRulesBLL;
    private readonly CameraControlBLL cameraControlBLL;

    public GameExecuteSystem(Contexts contexts)
    {
        game = contexts.game;
        audioBLL = new AudioBLL();
        gameRulesBLL = new GameRulesBLL();
        cameraControlBLL = new CameraControlBLL();
    }

    public void Execute()
    {
        gameRulesBLL.OutOfBounds();
        gameRulesBLL.OxygenAttenuation();
        gameRulesBLL.ShieldRecover();
        gameRulesBLL.DifficultyRefresh();
        audioBLL.MouseClickAudio();
    }
}
