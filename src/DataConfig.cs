/*
 * Shared JSON plumbing for the configuration assets, built on Json.NET. Each subclass picks a pair
 * of methods: the Deploy pair reads an asset through AssetManager and writes a JSON file under
 * Application.dataPath, while the Persistent trio reads, writes and deletes a file under
 * Application.persistentDataPath. Every read fills an object the caller already holds rather than
 * returning a new one. The base Calibration methods return empty collections, so subclasses must
 * override them to convert between their List and Dictionary forms.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 数据配置
/// </summary>
public abstract class DataConfig : ScriptableObject
{
    /// <summary>
    /// One key with three roles: the asset key for Deploy reads, the file name subclasses pass to
    /// Deploy saves, and the file name of every Persistent method.
    /// </summary>
    public string Numbering;        // 编号

    /// <summary>
    /// 开始
    /// </summary>
    public abstract void Start();

    /// <summary>
    /// Json反序列化至内存
    /// </summary>
    public virtual void JsonReadDeploy<T>(string numbering, T data) where T : Format
    {
        // The TextAsset comes from AssetManager under the given numbering; its text is the JSON
        // that gets applied.
        var json = Singleton<AssetManager>.Instance.LoadAsset<TextAsset>(numbering).text;
        JsonConvert.DeserializeObject<T>(json);
        // PopulateObject writes into the caller's existing instance, so the caller's reference
        // stays valid and any member missing from the JSON keeps its current value.
        JsonConvert.PopulateObject(json, data);
    }

    /// <summary>
    /// Json反序列化至内存
    /// </summary>
    public virtual void JsonReadDeploy<T>(string numbering, List<T> data) where T : Format
    {
        var json = Singleton<AssetManager>.Instance.LoadAsset<TextAsset>(numbering).text;
        JsonConvert.DeserializeObject<List<T>>(json);
        JsonConvert.PopulateObject(json, data);
    }

    /// <summary>
    /// Json反序列化至内存
    /// </summary>
    public virtual void JsonReadDeploy<T>(string numbering, Dictionary<string, T> data) where T : Format
    {
        var json = Singleton<AssetManager>.Instance.LoadAsset<TextAsset>(numbering).text;
        JsonConvert.DeserializeObject<Dictionary<string, T>>(json);
        JsonConvert.PopulateObject(json, data);
    }

    /// <summary>
    /// Json序列化至文件
    /// </summary>
    public virtual void JsonSaveDeploy<T>(string filePath, T data) where T : Format
    {
        // A filePath of "BrickData" becomes Application.dataPath +
        // "/AddressableResources/Database/BrickData.json"; WriteAllText then replaces any file
        // already there.
        filePath = Application.dataPath + "/AddressableResources/Database/" + filePath + ".json";
        var json = JsonConvert.SerializeObject(data, Formatting.Indented);
        File.WriteAllText(filePath, json, Encoding.UTF8);
    }

    /// <summary>
    /// Json序列化至文件
    /// </summary>
    public virtual void JsonSaveDeploy<T>(string filePath, List<T> data) where T : Format
    {
        filePath = Application.dataPath + "/AddressableResources/Database/" + filePath + ".json";
        var json = JsonConvert.SerializeObject(data, Formatting.Indented);
        File.WriteAllText(filePath, json, Encoding.UTF8);
    }

    /// <summary>
    /// Json序列化至文件
    /// </summary>
    public virtual void JsonSaveDeploy<T>(string filePath, Dictionary<string, T> data) where T : Format
    {
        filePath = Application.dataPath + "/AddressableResources/Database/" + filePath + ".json";
        var json = JsonConvert.SerializeObject(data, Formatting.Indented);
        File.WriteAllText(filePath, json, Encoding.UTF8);
    }

    /// <summary>
    /// Json反序列化至内存
    /// </summary>
    public virtual void JsonReadPersistent<T>(T data) where T : Format, new()
    {
        // With Numbering "LocalData" the file is persistentDataPath + "/LocalData.json"; the Save
        // and Clear methods build the same path.
        var json_path = Application.persistentDataPath + "/" + Numbering + ".json";
        if (File.Exists(json_path))
        {
            var json = File.ReadAllText(json_path, Encoding.UTF8);
            JsonConvert.DeserializeObject<T>(json);
            JsonConvert.PopulateObject(json, data);
        }
        else
        {
            // On first run there is no file, so the defaults of a new T are serialized, copied
            // into data and written out. For LocalFormat that gives MusicVolume 10, SoundVolume 10
            // and the default CurrentRole.
            var json = JsonConvert.SerializeObject(new T(), Formatting.Indented);
            JsonConvert.PopulateObject(json, data);
            File.WriteAllText(json_path, json, Encoding.UTF8);
        }
    }

    /// <summary>
    /// Json序列化至文件
    /// </summary>
    public virtual void JsonSavePersistent<T>(T data) where T : Format
    {
        var json_path = Application.persistentDataPath + "/" + Numbering + ".json";
        var json = JsonConvert.SerializeObject(data, Formatting.Indented);
        File.WriteAllText(json_path, json, Encoding.UTF8);
    }

    /// <summary>
    /// Json反序列化至内存
    /// </summary>
    public virtual void JsonReadPersistent<T>(Dictionary<string, T> data) where T : Format
    {
        var json_path = Application.persistentDataPath + "/" + Numbering + ".json";
        // Unlike the single-object overload there is no else branch: a missing file leaves the
        // dictionary untouched and creates nothing.
        if (File.Exists(json_path))
        {
            var json = File.ReadAllText(json_path, Encoding.UTF8);
            JsonConvert.DeserializeObject<Dictionary<string, T>>(json);
            JsonConvert.PopulateObject(json, data);
        }
    }

    /// <summary>
    /// Json序列化至文件
    /// </summary>
    public virtual void JsonSavePersistent<T>(Dictionary<string, T> data) where T : Format
    {
        var json_path = Application.persistentDataPath + "/" + Numbering + ".json";
        var json = JsonConvert.SerializeObject(data, Formatting.Indented);
        File.WriteAllText(json_path, json, Encoding.UTF8);
    }

    /// <summary>
    /// 删除本地数据
    /// </summary>
    public virtual void JsonClearPersistent()
    {
        // File.Delete does not throw when the file is absent, so Clear can run before any save
        // exists.
        File.Delete(Application.persistentDataPath + "/" + Numbering + ".json");
    }

    /// <summary>
    /// 校准至List格式
    /// </summary>
    public virtual List<T> OnCalibrationList<T>(Dictionary<string, T> dict) where T : Format
    {
        // The base version ignores dict and returns an empty list; real conversion happens only in
        // subclass overrides.
        List<T> data = new List<T>();
        return data;
    }

    /// <summary>
    /// 校准至Dictionary格式
    /// </summary>
    public virtual Dictionary<string, T> OnCalibrationDict<T>(List<T> list) where T : Format
    {
        Dictionary<string, T> data = new Dictionary<string, T>();
        return data;
    }

    /// <summary>
    /// 数据配置反序列化约束器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class DATACreationConverter<T> : JsonConverter
    {
        // 创建T的派生类
        protected abstract T Create(Type objectType, Newtonsoft.Json.Linq.JObject jObject);

        // 是否可以转换
        public override bool CanConvert(Type objectType)
        {
            // Matches T and every type derived from it, so one converter covers a whole hierarchy;
            // Create picks the concrete instance and serializer.Populate then fills it from the
            // same JObject.
            return typeof(T).IsAssignableFrom(objectType);
        }

        // 解析方法
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // 加载JSON（这只是一个文本阅读器，不是对象实例化）
            Newtonsoft.Json.Linq.JObject jObject = Newtonsoft.Json.Linq.JObject.Load(reader);

            // 调用我们重写的Create方法
            T target = Create(objectType, jObject);

            // 将值填充至对象
            serializer.Populate(jObject.CreateReader(), target);

            // 返回序列化后数值
            return target;
        }

        // 序列化方法不需要
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The converter only reads; serializing any object it matches throws
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
