/*
 * Holds static lookup tables giving each brick type and placement type an integer pass value:
 * BlackBrick and OxygenBrick count 1 and the other bricks 0, while Spikeweed counts 1,
 * RangedMonster 4 and the other placements 0.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Config
{
    /// <summary>
    /// 砖通过需要计算的内容
    /// </summary>
    public static Dictionary<BricksEnum, int> BRICK_PASS_VALUE = new Dictionary<BricksEnum, int>
    {
        { BricksEnum.Null, 0},
        { BricksEnum.OrdinaryBrick, 0},
        { BricksEnum.GoldBrick, 0},
        { BricksEnum.ToxicBrick, 0},
        { BricksEnum.BlackBrick, 1},
        { BricksEnum.OxygenBrick, 1},
        { BricksEnum.UnknownBrick, 0},
    };

    public static Dictionary<PlacementsEnum, int> PLACEMENT_PASS_VALUE = new Dictionary<PlacementsEnum, int>
    {
        { PlacementsEnum.Null, 0},
        { PlacementsEnum.Spikeweed, 1},
        { PlacementsEnum.RangedMonster, 4},
        { PlacementsEnum.FlyingMonster, 0},
    };
}
