/*
 * Death variant of the shared special effect data.
 */
using Entitas;

[Game]
public class SpecialEffectDeathComponent : BaseSpecialEffectComponent
{
}
