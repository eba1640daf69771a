/*
 * Unique gold total, reset to zero when a run starts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Unique]
public class GoldComponent : IComponent
{
    public int Value;
}
