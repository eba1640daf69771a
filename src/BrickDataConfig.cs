/*
 * Brick attribute entries live in a ScriptableObject in two forms: a Dictionary keyed by Numbering
 * for lookup and a List for editing. Read fills the Dictionary from the JSON asset keyed by this
 * config's Numbering, then rebuilds the List from it. Save goes the other way, so List edits reach
 * the file only through Save.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BrickData", menuName = "配置数据/地砖属性数据")]
public class BrickDataConfig : DataConfig
{
    public List<BrickFormat> BrickData_List;
    /// <summary>
    /// Read fills this instance in place, so keys already present survive unless the JSON
    /// overwrites them; Save replaces it with a fresh Dictionary built from the List.
    /// </summary>
    public Dictionary<string, BrickFormat> BrickData_Dict = new Dictionary<string, BrickFormat>();

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON文件数据读取至BrickData_Dict
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        JsonReadDeploy(Numbering, BrickData_Dict);
        BrickData_List = OnCalibrationList(BrickData_Dict);
    }

    /// <summary>
    /// BrickData_List数据保存至JSON文件
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        BrickData_Dict = OnCalibrationDict(BrickData_List);
        JsonSaveDeploy(Numbering, BrickData_Dict);
    }

    /// <summary>
    /// 校准至List格式
    /// </summary>
    public override List<T> OnCalibrationList<T>(Dictionary<string, T> dict)
    {
        List<T> data = new List<T>();
        // Entries follow the Dictionary's enumeration order, not any order stored in the List.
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
            BrickFormat brick = format as BrickFormat;
            // Keys come from each entry's Numbering; a duplicate makes Add throw ArgumentException
            // and a null one throws ArgumentNullException, so Save stops before writing the file.
            data.Add(brick.Numbering, format);
        }
        return data;
    }
}
