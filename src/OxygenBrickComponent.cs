/*
 * Flag for oxygen bricks, whose destruction triggers the oxygen brick reward.
 */
using Entitas;

[Game]
public class OxygenBrickComponent : BaseBrickComponent
{
}
