/*
 * Defines a role and its progress. TalentPoints is read by index in TalentTree, so its order must
 * match the order of the tree's talent slots. The Current* strings keep their defaults whenever
 * the JSON lacks them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 人物格式
/// </summary>
[Serializable]
public class RoleFormat : Format
{
    public string Numbering;
    public string Name;
    public string Description;
    public TalentPoint Awake;
    public string CurrentDrill = "GT_Data_Item_InitialDrill";
    public string CurrentShield = "GT_Data_Item_NeodymiumShield";
    public string CurrentDrone = "GT_Data_Item_FloatingCannon";
    public List<TalentPoint> TalentPoints = new List<TalentPoint>();
}

/// <summary>
/// 天赋点数
/// </summary>
[Serializable]
public class TalentPoint
{
    public string Numbering;
    public int Points;
}
