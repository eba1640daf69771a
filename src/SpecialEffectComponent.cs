/*
 * Component whose addition makes SpecialEffectSystem play its effects.
 */
using Entitas;

[Game]
public class SpecialEffectComponent : BaseSpecialEffectComponent
{
}
