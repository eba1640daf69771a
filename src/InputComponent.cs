/*
 * Unique flag that lets InputSystem read input and move the role.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class InputComponent : IComponent
{
}
