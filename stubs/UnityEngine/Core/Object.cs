// Stand-in for Unity's UnityEngine.Object (plain: instance ids, a registry of live objects, destroyed-is-null
// comparisons, deferred Destroy, Find over the scene, and Instantiate copying serialized fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds. A destroyed object compares equal to null and converts to false.
    /// </summary>
    public class Object
    {
        private static int mNextId;
        private static readonly Dictionary<int, Object> mLive = new Dictionary<int, Object>();
        private static readonly List<Object> mPendingDestroys = new List<Object>();
        private static readonly List<KeyValuePair<Object, float>> mTimedDestroys =
            new List<KeyValuePair<Object, float>>();
        private readonly int mId;
        private string mName = "";

        /// <summary>True once the object has been destroyed.</summary>
        internal bool mDestroyed;

        public Object()
        {
            mId = ++mNextId;
            mLive[mId] = this;
        }

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        public int GetInstanceID() => mId;

        /// <summary>The live object with this instance id, or null.</summary>
        internal static Object FindById(int id) => mLive.TryGetValue(id, out Object found) ? found : null;

        /// <summary>Every live object (scene objects, assets and plain objects such as materials).</summary>
        internal static IEnumerable<Object> AllLive => mLive.Values;

        private static bool IsAlive(Object obj) => !(obj is null) && !obj.mDestroyed;

        public static implicit operator bool(Object obj) => IsAlive(obj);

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a);
            bool bNull = !IsAlive(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other) =>
            other is Object obj ? this == obj : other == null && !IsAlive(this);

        public override int GetHashCode() => mId;

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (IsAlive(obj) && !mPendingDestroys.Contains(obj))
            {
                mPendingDestroys.Add(obj);
            }
        }

        /// <summary>Destroys the object once t seconds of scaled time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsAlive(obj))
            {
                mTimedDestroys.Add(new KeyValuePair<Object, float>(obj, t));
            }
        }

        /// <summary>Keeps the object's GameObject through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null))
            {
                go.mKeep = true;
            }
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        /// <summary>Live scene objects active in the hierarchy (the GameObjects or their components) of the type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.mSceneObjects)
            {
                if (go.mDestroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                found.AddRange(go.mComponents.Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }

        /// <summary>Destroys the object now (messages included); overridden by GameObject and Component.</summary>
        internal virtual void DestroyNow()
        {
            mDestroyed = true;
            mLive.Remove(mId);
        }

        /// <summary>Host step: counts down timed destroys, then destroys all that is due this frame.</summary>
        internal static void ProcessDestroys(float deltaTime)
        {
            for (int i = 0; i < mTimedDestroys.Count; i++)
            {
                KeyValuePair<Object, float> entry = mTimedDestroys[i];
                mTimedDestroys[i] = new KeyValuePair<Object, float>(entry.Key, entry.Value - deltaTime);
            }
            foreach (KeyValuePair<Object, float> entry in mTimedDestroys.Where(e => e.Value <= 0f).ToList())
            {
                Destroy(entry.Key);
            }
            mTimedDestroys.RemoveAll(e => e.Value <= 0f || e.Key.mDestroyed);
            while (mPendingDestroys.Count > 0)
            {
                Object[] due = mPendingDestroys.ToArray();
                mPendingDestroys.Clear();
                foreach (Object obj in due)
                {
                    obj.DestroyNow();
                }
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, false, default(Vector3), default(Quaternion), null);
        }

        /// <summary>Copies the original under parent, at a world position and rotation.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent)
            where T : Object
        {
            return (T)Clone(original, true, position, rotation, parent);
        }

        private static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation,
            Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map);
                copy.name = original.name;
                return copy;
            }
            GameObject root = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    (pair.Key as ISerializationCallbackReceiver)?.OnBeforeSerialize();
                    CopyFields(pair.Key, pair.Value, map);
                    (pair.Value as ISerializationCallbackReceiver)?.OnAfterDeserialize();
                }
            }
            if (placed)
            {
                root.transform.Reparent(parent, false);
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            else
            {
                root.transform.position = source.transform.position;
            }
            root.Activate();
            return map[original];
        }

        /// <summary>Builds a new scene GameObject per source object (same types, fresh instances), unawakened.</summary>
        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.mActiveSelf = source.mActiveSelf;
            map[source] = go;
            Transform from = source.transform;
            if (from is RectTransform)
            {
                go.AddComponent(typeof(RectTransform));
            }
            go.transform.CopyState(from);
            map[from] = go.transform;
            foreach (Component component in source.mComponents)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                go.Attach(copy);
                if (copy is Behaviour behaviour)
                {
                    behaviour.enabled = ((Behaviour)component).enabled;
                }
                map[component] = copy;
            }
            foreach (Transform child in from.mChildren)
            {
                CloneTree(child.gameObject, map).transform.Reparent(go.transform, false);
            }
            return go;
        }

        /// <summary>
        /// Copies serialized fields (public or [SerializeField], not [NonSerialized], not readonly, not UnityEvents,
        /// not dictionaries, which Unity does not serialize),
        /// from the most derived type up to the stand-in's own base classes.
        /// </summary>
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            const BindingFlags flags =
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour)
                && type != typeof(Component) && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
                    if (!serialized || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute))
                        || typeof(UnityEventBase).IsAssignableFrom(field.FieldType)
                        || typeof(IDictionary).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        /// <summary>Objects in the copied hierarchy map to their copies; arrays and lists are copied elementwise.</summary>
        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    result.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return result;
            }
            Type type = value?.GetType();
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    result.Add(CopyValue(item, map));
                }
                return result;
            }
            return value;
        }
    }
}
