/*
 * Flag for toxic bricks, whose destruction runs the toxic brick rule.
 */
using Entitas;

[Game]
public class ToxicBrickComponent : BaseBrickComponent
{
}
