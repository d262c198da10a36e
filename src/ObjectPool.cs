using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps copies of a prefab for reuse: Spawn takes a recycled copy or makes a new one, and Recycle
/// puts a copy back.
/// </summary>
public static class ObjectPool
{
    private static Dictionary<Component, Stack<Component>> pools = new Dictionary<Component, Stack<Component>>();
    private static Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component>();

    public static void CreatePool<T>(T prefab) where T : Component
    {
        if (!pools.ContainsKey(prefab))
        {
            pools[prefab] = new Stack<Component>();
        }
    }

    public static T Spawn<T>(T prefab, Vector3 position) where T : Component
    {
        return Spawn(prefab, position, prefab.transform.rotation);
    }

    public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        CreatePool(prefab);
        T obj = null;
        while (obj == null && pools[prefab].Count > 0)
        {
            obj = (T)pools[prefab].Pop();
        }
        if (obj == null)
        {
            obj = Object.Instantiate(prefab);
            prefabOf[obj] = prefab;
        }
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.gameObject.SetActive(true);
        return obj;
    }

    /// <summary>
    /// Puts a spawned copy back in its pool; anything else is destroyed.
    /// </summary>
    public static void Recycle<T>(this T obj) where T : Component
    {
        Component prefab;
        if (prefabOf.TryGetValue(obj, out prefab))
        {
            if (pools[prefab].Contains(obj))
            {
                return;
            }
            obj.gameObject.SetActive(false);
            pools[prefab].Push(obj);
        }
        else
        {
            Object.Destroy(obj.gameObject);
        }
    }
}
