/*
 * Pools instances of one prefab: Instantiate pops a freed instance or clones the prefab, naming
 * clones after the loader, and records every handed-out object in references; Free puts an object
 * back on the stack under the pool root. Release destroys only the pooled copies, and releases the
 * Addressables handle and unregisters the pool from AssetManager only when no handed-out instance
 * is outstanding.
 */
using System.Collections.Generic;
using UnityEngine;

internal class GameObjectLoader : BaseLoader
{
    public GameObject prefab;

    Stack<GameObject> caches = new Stack<GameObject>();
    HashSet<GameObject> references = new HashSet<GameObject>();

    public GameObjectLoader(string name) : base(name)
    {
        prefab = null;
    }

    public GameObjectLoader(GameObject obj) : base(obj.name)
    {
        this.prefab = obj;
    }

    public GameObject Instantiate(Transform parent)
    {
        GameObject instance = null;
        if (caches.Count > 0)
        {
            instance = caches.Pop();
        }
        else
        {
            // A loader made by name loads its prefab on first use.
            if (prefab == null)
            {
                prefab = Load<GameObject>();
            }
            instance = UnityEngine.Object.Instantiate(prefab);
            instance.name = name;
        }
        // worldPositionStays false keeps the object's local position, rotation and scale under the
        // new parent.
        instance.transform.SetParent(parent, false);

        references.Add(instance);
        return instance;
    }

    public GameObject Instantiate()
    {
        if (caches.Count > 0)
        {
            // A reused instance comes back still parented under the pool root, where Free put it.
            GameObject instance = caches.Pop();
            references.Add(instance);
            return instance;
        }
        else if (prefab != null)
        {
            GameObject instance = UnityEngine.Object.Instantiate(prefab);
            instance.name = name;
            references.Add(instance);
            return instance;
        }

        else
        {
            prefab = Load<GameObject>();
            GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
            gameObject.name = name;
            // The load handle is released right after the first clone is made.
            base.Release();
            references.Add(gameObject);
            return gameObject;
        }
    }

    public void Free(GameObject obj)
    {
        caches.Push(obj);
        references.Remove(obj);
        obj.transform.SetParent(AssetManager.Instance.PoolRoot);
    }

    public override void Release()
    {
        foreach (var item in caches)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        caches.Clear();

        if (references.Count <= 0)
        {
            base.Release();
            AssetManager.Instance.RemovePools(name);
        }
    }
}
