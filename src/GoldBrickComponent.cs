/*
 * Flag for gold bricks; their destruction grants a reward in AttributeSystem.
 */
using Entitas;

[Game]
public class GoldBrickComponent : BaseBrickComponent
{
}
