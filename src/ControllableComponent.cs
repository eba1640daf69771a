/*
 * Unique flag marking the player entity; DestroySystem watches it together with Destroy.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class ControllableComponent : IComponent
{
}
