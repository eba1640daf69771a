/*
 * Wraps one Addressables key and the handle of its latest operation: LoadScene starts a
 * single-mode scene load that replaces the loaded scenes, Loads blocks until every asset under the
 * key is loaded, and Release gives the handle back only while isLoad is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

internal partial class BaseLoader
{
    protected string name = string.Empty;
    AsyncOperationHandle handle = new AsyncOperationHandle();
    bool isLoad;

    public BaseLoader(string name)
    {
        this.name = name;
        isLoad = false;
    }

    public virtual void LoadScene()
    {
        isLoad = true;
        handle = Addressables.LoadSceneAsync(name, LoadSceneMode.Single);
        isLoad = false;
    }

    public virtual List<T> Loads<T>() where T : UnityEngine.Object
    {
        isLoad = true;
        handle = Addressables.LoadAssetsAsync<T>(name, obj => { });
        // WaitForCompletion blocks the calling thread until the load has finished.
        return handle.WaitForCompletion() as List<T>;
    }

    public virtual void Release()
    {
        if (isLoad)
        {
            isLoad = false;
            Addressables.Release(handle);
        }
    }
}
