// Stand-in for Unity's small engine services: Debug, Application, RuntimePlatform, Handheld, Resources,
// ScriptableObject, ISerializationCallbackReceiver and the attributes SerializeField, ContextMenu and
// CreateAssetMenu (plain: logs go to the console; no device, no asset database).
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Logging: Log to standard output, warnings and errors to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message ?? "Null");
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message ?? "Null");
        }

        /// <summary>Draws nothing.</summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer,
        Android
    }

    /// <summary>Paths and platform; the host sets the paths.</summary>
    public static class Application
    {
        /// <summary>The repository's Assets folder.</summary>
        public static string dataPath { get; internal set; }

        public static string persistentDataPath { get; internal set; }

        public static RuntimePlatform platform => RuntimePlatform.Android;
    }

    /// <summary>The phone: vibration is only logged.</summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate");
        }
    }

    public static class Resources
    {
        /// <summary>Every live object of the type (scene objects, assets, materials, textures...).</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.AllLive.OfType<T>().ToArray();
        }

        /// <summary>Unloads nothing.</summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    /// <summary>A data object that is not part of a GameObject.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    /// <summary>Called around (de)serialization; Instantiate calls OnAfterDeserialize on copies before Awake.</summary>
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }

    /// <summary>Marks a private field as serialized (copied by Instantiate, settable from prefabs).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Editor menu entry; nothing uses it here.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    /// <summary>Editor asset menu entry; held only.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }

        public string menuName { get; set; }
    }
}
