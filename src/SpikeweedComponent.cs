/*
 * Flag marking a game entity as a spikeweed placement.
 */
using Entitas;

[Game]
public class SpikeweedComponent : BasePlacementComponent
{
}
