/*
 * Hands out one shared asset and counts its users: LoadAsset raises the count and returns the
 * cached, held or freshly loaded object, and Free lowers it, releasing the Addressables handle and
 * unregistering the pool from AssetManager once the count reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;

internal class UnityObjectLoader : BaseLoader
{
    public Object prefab;
    Stack<Object> caches = new Stack<Object>();
    private int mReferenceCount;

    public UnityObjectLoader(string name) : base(name)
    {
        prefab = null;
    }

    public UnityObjectLoader(Object obj) : base(obj.name)
    {
        this.prefab = obj;
    }

    public UnityEngine.Object LoadAsset<T>() where T : UnityEngine.Object
    {
        ++mReferenceCount;
        if (caches.Count > 0)
        {
            return caches.Pop();
        }
        else if (this.prefab != null)
        {
            return prefab;
        }

        else
        {
            prefab = this.Load<T>();
            Release();
            return prefab;
        }
    }

    public void Free()
    {
        // caches only ever receives prefab, so a later pop returns that same object.
        caches.Push(prefab);
        --mReferenceCount;
        if (mReferenceCount <= 0)
        {
            base.Release();
            AssetManager.Instance.RemovePools(name);
        }
    }
}
