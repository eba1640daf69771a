/*
 * The player's local save data is a single LocalFormat object stored in persistentDataPath under
 * this config's Numbering. On first Read the file is created with default values; Save writes the
 * current object back, and Clear deletes the file.
 */
using Newtonsoft.Json;
using UnityEngine;

[CreateAssetMenu(fileName = "LocalData", menuName = "配置数据/本地属性数据")]
public class LocalDataConfig : DataConfig
{
    public LocalFormat LocalData;

    public override void Start()
    {
        Read();
    }

    /// <summary>
    /// JSON本地数据读取至LocalData
    /// </summary>
    [ContextMenu("Read")]
    public void Read()
    {
        JsonReadPersistent(LocalData);
    }

    /// <summary>
    /// LocalData数据保存至JSON本地数据
    /// </summary>
    [ContextMenu("Save")]
    public void Save()
    {
        JsonSavePersistent(LocalData);
    }

    /// <summary>
    /// 删除本地数据
    /// </summary>
    [ContextMenu("Clear")]
    public void Clear()
    {
        JsonClearPersistent();
        // After deleting the file, memory is reset to the same defaults a first Read would
        // produce.
        LocalData = new LocalFormat();
    }
}
