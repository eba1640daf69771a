/*
 * Unique falling speed, read each frame to move the backdrop and floors.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class FallingComponent : IComponent
{
    public float Speed;
}
