// Stand-in for the Addressables package's operation handles and related types
// (UnityEngine.ResourceManagement.*): every operation here has already completed.
namespace UnityEngine.ResourceManagement.AsyncOperations
{
    /// <summary>The finished operation a handle points to.</summary>
    internal sealed class Operation
    {
        internal object mResult;
        internal bool mReleased;
    }

    /// <summary>Handle of a completed load; the default value holds nothing.</summary>
    public struct AsyncOperationHandle
    {
        internal Operation mOperation;

        /// <summary>The loaded result (null for the default handle or a failed load).</summary>
        public object Result => mOperation?.mResult;

        /// <summary>Returns the result at once: loads complete synchronously.</summary>
        public object WaitForCompletion()
        {
            return Result;
        }
    }

    /// <summary>Typed handle of a completed load.</summary>
    public struct AsyncOperationHandle<TObject>
    {
        internal Operation mOperation;

        internal AsyncOperationHandle(object result)
        {
            mOperation = new Operation { mResult = result };
        }

        /// <summary>The loaded result (default for a failed load).</summary>
        public TObject Result => mOperation?.mResult is TObject result ? result : default;

        /// <summary>Returns the result at once: loads complete synchronously.</summary>
        public TObject WaitForCompletion()
        {
            return Result;
        }

        /// <summary>The untyped handle of the same operation, keeping its result.</summary>
        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle)
        {
            return new AsyncOperationHandle { mOperation = handle.mOperation };
        }
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    /// <summary>Result of a scene load; holds nothing (the scene loads at the end of the frame).</summary>
    public struct SceneInstance
    {
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    /// <summary>Where an asset is found; unused here (the namespace must exist for the game's using).</summary>
    public interface IResourceLocation
    {
    }
}
