/*
 * Flag marking a game entity as a ranged monster placement.
 */
using Entitas;

[Game]
public class RangedMonsterComponent : BasePlacementComponent
{
}
