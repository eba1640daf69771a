/*
 * Holds the shipped role definitions from the asset keyed by Numbering, using the same RoleFormat
 * type that LocalRoleDataConfig keeps per player. Read fills the Dictionary and rebuilds the List;
 * Save rebuilds the Dictionary from the List and writes the database JSON file.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "RoleData", menuName = "配置数据/人物属性数据")]
public class RoleDataConfig : DataConfig
{
    public List<RoleFormat> RoleData_List;
    public Dictionary<string, RoleFormat> RoleData_Dict = new Dictionary<string, RoleFormat>();

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON文件数据读取至RoleData_Dict
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        JsonReadDeploy(Numbering, RoleData_Dict);
        RoleData_List = OnCalibrationList(RoleData_Dict);
    }

    /// <summary>
    /// RoleData_List数据保存至JSON文件
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        RoleData_Dict = OnCalibrationDict(RoleData_List);
        JsonSaveDeploy(Numbering, RoleData_Dict);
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
            RoleFormat role = format as RoleFormat;
            // Items that are not RoleFormat give a null role and throw; a duplicate Numbering
            // makes Add throw, aborting Save.
            data.Add(role.Numbering, format);
        }
        return data;
    }
}
