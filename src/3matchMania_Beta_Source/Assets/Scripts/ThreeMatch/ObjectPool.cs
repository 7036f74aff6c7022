using System;
using UnityEngine;

// Reuses effect objects made from prefabs.
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool Instance;

    void Awake()
    {
        Instance = this;
    }

    public T GetObject<T>(GameObject prefab, Transform parent)
    {
        throw new NotImplementedException();
    }

    public GameObject GetObject(GameObject prefab, Transform parent)
    {
        throw new NotImplementedException();
    }

    public void Restore(GameObject obj)
    {
        throw new NotImplementedException();
    }
}
