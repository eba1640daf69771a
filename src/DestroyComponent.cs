/*
 * Flag requesting destruction; DestroySystem destroys any entity that gains it.
 */
using Entitas;

[Game]
public class DestroyComponent : IComponent
{
}
