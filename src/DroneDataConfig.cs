/*
 * Keeps drone entries in a ScriptableObject as a Dictionary keyed by Numbering plus a List for
 * editing. Read loads the Dictionary from the asset keyed by Numbering and rebuilds the List; Save
 * rebuilds the Dictionary from the List and writes it to the database JSON file. Only the List
 * carries edits back to disk.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DroneData", menuName = "配置数据/无人机属性数据")]
public class DroneDataConfig : DataConfig
{
    public List<DroneFormat> DroneData_List;
    public Dictionary<string, DroneFormat> DroneData_Dict = new Dictionary<string, DroneFormat>();

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON文件数据读取至DroneData_Dict
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        // Entries are merged into the existing Dictionary, so calling Read again keeps keys the
        // JSON no longer contains.
        JsonReadDeploy(Numbering, DroneData_Dict);
        DroneData_List = OnCalibrationList(DroneData_Dict);
    }

    /// <summary>
    /// DroneData_List数据保存至JSON文件
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        DroneData_Dict = OnCalibrationDict(DroneData_List);
        JsonSaveDeploy(Numbering, DroneData_Dict);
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
            DroneFormat drone = format as DroneFormat;
            // If an item is not a DroneFormat, drone is null and reading Numbering throws; a
            // repeated Numbering makes Add throw, so Save aborts before writing.
            data.Add(drone.Numbering, format);
        }
        return data;
    }
}
