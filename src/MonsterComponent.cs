/*
 * Flag marking monsters; AttributeSystem rewards their removal once destroyed.
 */
using Entitas;

[Game]
public class MonsterComponent : IComponent
{
}
