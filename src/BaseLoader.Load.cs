using UnityEngine.AddressableAssets;

internal partial class BaseLoader
{
    /// <summary>
    /// Blocks until the asset at this address has loaded; the handle is held until Release.
    /// </summary>
    public virtual T Load<T>() where T : UnityEngine.Object
    {
        isLoad = true;
        var operation = Addressables.LoadAssetAsync<T>(name);
        handle = operation;
        return operation.WaitForCompletion();
    }
}
