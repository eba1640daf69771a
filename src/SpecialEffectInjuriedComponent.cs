/*
 * Injury variant of the shared special effect data.
 */
using Entitas;

[Game]
public class SpecialEffectInjuriedComponent : BaseSpecialEffectComponent
{
}
