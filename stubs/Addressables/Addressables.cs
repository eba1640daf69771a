// Stand-in for the Addressables package (UnityEngine.AddressableAssets): loads files under
// Assets/AddressableResources by address, synchronously.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    /// <summary>
    /// Loads assets by address: a file's name without extension anywhere under
    /// Application.dataPath + "/AddressableResources". .json gives a TextAsset, .prefab a GameObject asset,
    /// .png a blank Sprite, .wav an AudioClip with its length. Each file is loaded once and then shared.
    /// An unknown address logs an error and gives a null result.
    /// </summary>
    public static class Addressables
    {
        private static readonly string[] mExtensions = { ".json", ".prefab", ".png", ".wav" };
        private static string mRoot;
        private static Dictionary<string, List<string>> mIndex;
        private static readonly Dictionary<string, Object> mLoaded = new Dictionary<string, Object>();

        /// <summary>Loads the asset of type TObject at the address.</summary>
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            List<TObject> found = Find<TObject>(key);
            return new AsyncOperationHandle<TObject>(found == null ? null : found[0]);
        }

        /// <summary>Loads every asset of type TObject at the address into a List&lt;TObject&gt;, calling callback for each.</summary>
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback)
        {
            List<TObject> found = Find<TObject>(key);
            if (found != null && callback != null)
            {
                found.ForEach(callback);
            }
            return new AsyncOperationHandle<IList<TObject>>(found);
        }

        /// <summary>Asks SceneManager to load the scene named key (it takes effect at the end of the frame).</summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode)
        {
            SceneManager.LoadScene(key.ToString());
            return new AsyncOperationHandle<SceneInstance>(new SceneInstance());
        }

        /// <summary>Marks the handle's operation released; loaded assets stay shared.</summary>
        public static void Release(AsyncOperationHandle handle)
        {
            if (handle.mOperation != null)
            {
                handle.mOperation.mReleased = true;
            }
        }

        /// <summary>The assets of type T at the address, or null (and an error logged) when there is none.</summary>
        private static List<T> Find<T>(object key)
        {
            string address = key?.ToString() ?? string.Empty;
            List<T> found = new List<T>();
            if (Index().TryGetValue(address, out List<string> files))
            {
                foreach (string file in files)
                {
                    if (Load(file, address) is T asset)
                    {
                        found.Add(asset);
                    }
                }
            }
            if (found.Count == 0)
            {
                Debug.LogError($"InvalidKeyException: no {typeof(T).Name} found at address '{address}'");
                return null;
            }
            return found;
        }

        /// <summary>Address to files, scanned once per data path.</summary>
        private static Dictionary<string, List<string>> Index()
        {
            string root = Path.Combine(Application.dataPath, "AddressableResources");
            if (mIndex == null || mRoot != root)
            {
                mRoot = root;
                mIndex = new Dictionary<string, List<string>>();
                mLoaded.Clear();
                string[] files = Directory.Exists(root)
                    ? Directory.GetFiles(root, "*", SearchOption.AllDirectories) : new string[0];
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    if (Array.IndexOf(mExtensions, Path.GetExtension(file).ToLowerInvariant()) < 0)
                    {
                        continue;
                    }
                    string address = Path.GetFileNameWithoutExtension(file);
                    if (!mIndex.TryGetValue(address, out List<string> list))
                    {
                        mIndex[address] = list = new List<string>();
                    }
                    list.Add(file);
                }
            }
            return mIndex;
        }

        private static Object Load(string file, string address)
        {
            if (mLoaded.TryGetValue(file, out Object cached))
            {
                return cached;
            }
            Object asset;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".json":
                    asset = new TextAsset(File.ReadAllText(file));
                    break;
                case ".prefab":
                    asset = PrefabBuilder.Build(File.ReadAllText(file), address);
                    break;
                case ".png":
                    asset = new Sprite();
                    break;
                default:
                    asset = new AudioClip(WavLength(File.ReadAllBytes(file)));
                    break;
            }
            asset.name = address;
            mLoaded[file] = asset;
            return asset;
        }

        /// <summary>Seconds of sound in a RIFF/WAVE file: the data chunk's size over the fmt chunk's byte rate.</summary>
        private static float WavLength(byte[] bytes)
        {
            int byteRate = 0;
            int dataSize = 0;
            int at = 12;
            while (at + 8 <= bytes.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(bytes, at, 4);
                int size = BitConverter.ToInt32(bytes, at + 4);
                if (id == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(bytes, at + 16);
                }
                else if (id == "data")
                {
                    dataSize = size;
                }
                at += 8 + size + (size & 1);
            }
            return byteRate > 0 ? (float)dataSize / byteRate : 0f;
        }
    }
}
