/*
 * Flag for unknown bricks; their destruction reward also receives the entity.
 */
using Entitas;

[Game]
public class UnknownBrickComponent : BaseBrickComponent
{
}
