/*
 * Empty base type that the brick marker components derive from.
 */
using Entitas;

public abstract class BaseBrickComponent : IComponent
{
}
