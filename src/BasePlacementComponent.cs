/*
 * Empty base type for placement markers such as spikeweed and flying monsters.
 */
using Entitas;

public abstract class BasePlacementComponent : IComponent
{
}
