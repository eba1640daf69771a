/*
 * Maps string keys to Unity objects set in the inspector. Unity deserializes the component before
 * Awake, and OnAfterDeserialize rebuilds the serialized list into a dictionary each time. Get and
 * GetObject read that dictionary, and Awake publishes the component through the static Instance
 * and calls Start on each stored object as a DataConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class ReferenceCollector : MonoBehaviour, ISerializationCallbackReceiver
{
    public static ReferenceCollector Instance;
    public List<ReferenceCollectorData> data = new List<ReferenceCollectorData>();
    private readonly Dictionary<string, Object> dict = new Dictionary<string, Object>();

    void Awake()
    {
        Instance = this;
        foreach (var dictValue in dict.Values)
        {
            (dictValue as DataConfig).Start();
        }
    }

    /// <summary>
    /// 实现根据key获取value
    /// </summary>
    /// <param name="key"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T Get<T>(string key) where T : class
    {
        if (!dict.TryGetValue(key, out Object dictValue))
        {
            return null;
        }
        // A missing key and a value of another type both give null.
        return dictValue as T;
        
    }

    public Object GetObject(string key)
    {
        if (!dict.TryGetValue(key, out Object dictValue))
        {
            return null;
        }
        return dictValue;
    }

    public void OnBeforeSerialize()
    {
    }

    public void OnAfterDeserialize()
    {
        dict.Clear();
        foreach (ReferenceCollectorData referenceCollectorData in data)
        {
            // With duplicate keys, the first entry in the list wins and later ones are dropped.
            if (!dict.ContainsKey(referenceCollectorData.key))
            {
                dict.Add(referenceCollectorData.key, referenceCollectorData.gameObject);
            }
        }
    }

}
