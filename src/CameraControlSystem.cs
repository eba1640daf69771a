/*
 * Drives the camera once per execute by calling CameraControlBLL.MoveToTarget; no entity or
 * context data is passed, so what the camera follows is chosen inside that call.
 */
using UnityEngine;
using Entitas;
using BLL;

/// <summary>
/// 摄像机控制系统
/// </summary>
public class CameraControlSystem : IExecuteSystem
{
    private readonly GameContext game;

    private readonly CameraControlBLL cameraControlBLL;

    public CameraControlSystem(Contexts contexts)
    {
        game = contexts.game;

        cameraControlBLL = new CameraControlBLL();
    }

    public void Execute()
    {
        cameraControlBLL.MoveToTarget();
    }
}
