/*
 * Keeps talent definitions from the asset keyed by Numbering, as a Dictionary for lookup and a
 * List for editing. Read fills the Dictionary and rebuilds the List; Save rebuilds the Dictionary
 * from the List and writes the database JSON. Talent nodes look entries up by Numbering.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TalentData", menuName = "配置数据/天赋属性数据")]
public class TalentDataConfig : DataConfig
{
    public List<TalentFormat> TalentData_List;
    public Dictionary<string, TalentFormat> TalentData_Dict = new Dictionary<string, TalentFormat>();

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON文件数据读取至TalentData_Dict
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        JsonReadDeploy(Numbering, TalentData_Dict);
        TalentData_List = OnCalibrationList(TalentData_Dict);
    }

    /// <summary>
    /// TalentData_List数据保存至JSON文件
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        TalentData_Dict = OnCalibrationDict(TalentData_List);
        JsonSaveDeploy(Numbering, TalentData_Dict);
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
            TalentFormat talent = format as TalentFormat;
            // A non-TalentFormat item or a repeated Numbering throws here, so Save writes nothing
            // in either case.
            data.Add(talent.Numbering, format);
        }
        return data;
    }
}
