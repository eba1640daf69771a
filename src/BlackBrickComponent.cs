/*
 * Flag marking a game entity as a black brick; it holds no data.
 */
using Entitas;

[Game]
public class BlackBrickComponent : BaseBrickComponent
{
}
