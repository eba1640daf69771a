/*
 * Flag marking a game entity as an ordinary brick.
 */
using Entitas;

[Game]
public class OrdinaryBrickComponent : BaseBrickComponent
{
}
