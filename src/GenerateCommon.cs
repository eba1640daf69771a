/*
 * Creates scene objects: the name-based overloads clone an asset through AssetManager, or make an
 * empty GameObject for a null or empty name, and the array overload clones a random entry. Random
 * and Object resolve to UnityEngine's types, the only namespace imported.
 */
using UnityEngine;
public class GenerateCommon
{
    /// <summary>
    /// 批量生成
    /// </summary>
    /// <param name="prefab">预制体名称</param>
    /// <returns></returns>
    public static GameObject Generate(string prefab)
    {
        GameObject gameObject;

        if (prefab == null || prefab == string.Empty)
        {
            gameObject = new GameObject();
        }
        else
        {
            gameObject = AssetManager.Instance.Instantiate(prefab);
        }
        return gameObject;
    }

    /// <summary>
    /// 批量生成
    /// </summary>
    /// <param name="prefab">预制体名称</param>
    /// <param name="position">位置</param>
    /// <param name="parent">父级</param>
    /// <returns></returns>
    public static GameObject Generate(string prefab, Vector3 position = new Vector3(), Transform parent = null)
    {
        // Reached only with a position or parent, since a single-name call binds to the first
        // overload, which C# prefers because it needs no default arguments.
        GameObject gameObject;

        if (prefab == null || prefab == string.Empty)
        {
            gameObject = new GameObject();
        }
        else
        {
            gameObject = AssetManager.Instance.Instantiate(prefab);
        }
        // The parent is set with worldPositionStays false and position is then applied as local,
        // so it is relative to parent, or world coordinates when parent is null.
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    /// <summary>
    /// 批量生成
    /// </summary>
    /// <param name="prefabs">随机源gameobject数组</param>
    /// <param name="position">位置</param>
    /// <param name="rotation">方向</param>
    /// <param name="scale">大小</param>
    /// <param name="parent">父级</param>
    /// <param name="continueGTime">存在时间</param>
    /// <returns></returns>
    public static GameObject Generate(GameObject[] prefabs, Vector3 position = new Vector3(), Quaternion rotation = new Quaternion(), Vector3 scale = new Vector3(), Transform parent = null, float continueGTime = 0)
    {
        if (prefabs.Length == 0)
        {
            return null;
        }

        // The int Random.Range excludes its upper bound, so every index from 0 to Length - 1 can
        // be picked.
        int rand = Random.Range(0, prefabs.Length);

        // The default all-zero rotation means no rotation.
        var cube = Object.Instantiate(prefabs[rand], position, (rotation.Equals(new Quaternion()) ? Quaternion.identity : rotation), parent);
        // A zero scale, the default, falls back to the chosen prefab's own local scale.
        cube.transform.localScale = (scale != new Vector3() ? scale : prefabs[rand].transform.localScale);
        cube.name = prefabs[rand].name;

        if (continueGTime > 0)
            Object.Destroy(cube, continueGTime);

        return cube;
    }
}
