/*
 * Flag marking a game entity as a flying monster placement.
 */
using Entitas;

[Game]
public class FlyingMonsterComponent : BasePlacementComponent
{
}
