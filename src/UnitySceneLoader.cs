/*
 * Loads an Addressables scene by name in single mode, replacing the loaded scenes, and then calls
 * Release on the loader's handle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

internal class UnitySceneLoader : BaseLoader
{
    public Scene scene;

    public UnitySceneLoader(string name) : base(name)
    {
    }

    public UnitySceneLoader(Scene obj) : base(obj.name)
    {
        this.scene = obj;
    }

    public void LoadAsset()
    {
        LoadScene();
        Release();
    }
}
