/*
 * Stores placement entries in a ScriptableObject asset as a Dictionary keyed by Numbering plus an
 * editable List. Read loads the JSON asset keyed by Numbering into the Dictionary and rebuilds the
 * List from its values. Save does the reverse and writes to the database JSON file, so the List is
 * the form to edit.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "PlacementData", menuName = "配置数据/放置物属性数据")]
public class PlacementDataConfig : DataConfig
{
    public List<PlacementFormat> PlacementData_List;
    /// <summary>
    /// Read fills this object in place; Save replaces it with a new one.
    /// </summary>
    public Dictionary<string, PlacementFormat> PlacementData_Dict = new Dictionary<string, PlacementFormat>();

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON文件数据读取至PlacementData_Dict
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        JsonReadDeploy(Numbering, PlacementData_Dict);
        // The List's order follows Dictionary enumeration, not the order of any earlier List.
        PlacementData_List = OnCalibrationList(PlacementData_Dict);
    }

    /// <summary>
    /// PlacementData_List数据保存至JSON文件
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        PlacementData_Dict = OnCalibrationDict(PlacementData_List);
        JsonSaveDeploy(Numbering, PlacementData_Dict);
    }

    /// <summary>
    /// 校准至List格式
    /// </summary>
    public override List<T> OnCalibrationList<T>(Dictionary<string, T> dict)
    {
        List<T> data = new List<T>();
        foreach (var format in dict.Values)
        {
            data.Add(format);
        }
        return data;
    }

    /// <summary>
    /// 校准至Dictionary格式
    /// </summary>
    public override Dictionary<string, T> OnCalibrationDict<T>(List<T> list)
    {
        Dictionary<string, T> data = new Dictionary<string, T>();
        foreach (var format in list)
        {
            // Items must be PlacementFormat, or placement is null and Add throws.
            PlacementFormat placement = format as PlacementFormat;
            data.Add(placement.Numbering, format);
        }
        return data;
    }
}
