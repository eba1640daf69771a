/*
 * Keeps each role's progress, such as talent points and equipped items, in a persistent file named
 * by Numbering rather than in a shipped asset. Read fills the Dictionary from that file and
 * rebuilds the List; Save rebuilds the Dictionary from the List before writing, so changes made
 * only to the Dictionary are lost on Save.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "LocalRoleData", menuName = "配置数据/本地人物属性数据")]
public class LocalRoleDataConfig : DataConfig
{
    public List<RoleFormat> LocalRoleData_List;
    public Dictionary<string, RoleFormat> LocalRoleData_Dict = new Dictionary<string, RoleFormat>();

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON本地数据读取至LocalRoleData_Dict
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        // If no file exists yet, the Dictionary keeps whatever it already held, possibly empty,
        // and the List is rebuilt from that.
        JsonReadPersistent(LocalRoleData_Dict);
        LocalRoleData_List = OnCalibrationList(LocalRoleData_Dict);
    }

    /// <summary>
    /// LocalRoleData_Dict数据保存至JSON本地数据
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        LocalRoleData_Dict = OnCalibrationDict(LocalRoleData_List);
        JsonSavePersistent(LocalRoleData_Dict);
    }

    /// <summary>
    /// 删除本地数据
    /// </summary>
    [ContextMenu("Clear")]
    public void Clear()
    {
        JsonClearPersistent();
        LocalRoleData_List = new List<RoleFormat>();
        // Both forms are replaced, so a later Save writes an empty object rather than the old
        // entries.
        LocalRoleData_Dict = new Dictionary<string, RoleFormat>();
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
            // Each item must be a RoleFormat; otherwise role is null and Add throws.
            RoleFormat role = format as RoleFormat;
            data.Add(role.Numbering, format);
        }
        return data;
    }
}
