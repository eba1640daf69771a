using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads everything by its address: one GameObjectLoader pool per prefab address, one
/// UnityObjectLoader per asset address, and scenes through UnitySceneLoader.
/// </summary>
public class AssetManager : Singleton<AssetManager>
{
    private readonly Dictionary<string, GameObjectLoader> mGameObjectPools = new Dictionary<string, GameObjectLoader>();
    private readonly Dictionary<string, UnityObjectLoader> mUnityObjectPools = new Dictionary<string, UnityObjectLoader>();

    /// <summary>
    /// Freed instances are kept under the manager, which survives scene loads.
    /// </summary>
    public Transform PoolRoot
    {
        get { return transform; }
    }

    /// <summary>
    /// 实例化预制体
    /// </summary>
    /// <param name="address">预制体地址</param>
    public GameObject Instantiate(string address)
    {
        if (!mGameObjectPools.TryGetValue(address, out GameObjectLoader loader))
        {
            loader = new GameObjectLoader(address);
            mGameObjectPools.Add(address, loader);
        }
        return loader.Instantiate();
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="address">资源地址</param>
    public T LoadAsset<T>(string address) where T : Object
    {
        if (!mUnityObjectPools.TryGetValue(address, out UnityObjectLoader loader))
        {
            loader = new UnityObjectLoader(address);
            mUnityObjectPools.Add(address, loader);
        }
        return loader.LoadAsset<T>() as T;
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="name">场景名称</param>
    public void LoadScene(string name)
    {
        new UnitySceneLoader(name).LoadAsset();
    }

    /// <summary>
    /// Drops the pools kept under this address; the next load starts a new one.
    /// </summary>
    public void RemovePools(string name)
    {
        mGameObjectPools.Remove(name);
        mUnityObjectPools.Remove(name);
    }
}
