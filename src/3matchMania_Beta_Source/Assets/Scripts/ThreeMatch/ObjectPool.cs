/*
 * Hands out objects made from prefabs and takes them back. GetObject pops an idle object for that
 * prefab, or instantiates a new one and records which prefab it came from. Restore hides the
 * object, moves it under the pool and pushes it onto that prefab's idle stack. Only objects this
 * pool made are taken back.
 */
using System.Collections.Generic;
using UnityEngine;

// Reuses effect objects made from prefabs.
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool Instance;

    // prefab of each pooled object, and the idle objects of each prefab
    Dictionary<GameObject, GameObject> m_DicPrefab = new Dictionary<GameObject, GameObject>();
    Dictionary<GameObject, Stack<GameObject>> m_DicIdle = new Dictionary<GameObject, Stack<GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    public T GetObject<T>(GameObject prefab, Transform parent)
    {
        return GetObject(prefab, parent).GetComponent<T>();
    }

    public GameObject GetObject(GameObject prefab, Transform parent)
    {
        Stack<GameObject> idle;
        if (!m_DicIdle.TryGetValue(prefab, out idle))
        {
            idle = new Stack<GameObject>();
            m_DicIdle[prefab] = idle;
        }

        GameObject obj = null;
        // Destroyed objects still on the stack compare equal to null in Unity, so they are popped
        // and skipped.
        while (obj == null && idle.Count > 0)
        {
            obj = idle.Pop();
        }
        if (obj == null)
        {
            obj = Instantiate(prefab);
            // New copies keep the prefab's name, without Unity's "(Clone)" suffix.
            obj.name = prefab.name;
            m_DicPrefab[obj] = prefab;
        }
        obj.transform.parent = parent;
        // Activated on every handout, because Restore leaves objects inactive.
        obj.SetActive(true);
        return obj;
    }

    public void Restore(GameObject obj)
    {
        GameObject prefab;
        // Null objects, and objects this pool did not make, are ignored.
        if (obj == null || !m_DicPrefab.TryGetValue(obj, out prefab))
        {
            return;
        }
        obj.SetActive(false);
        obj.transform.parent = transform;
        // Contains stops a second Restore from pushing the same object twice, which would hand it
        // out to two users.
        if (!m_DicIdle[prefab].Contains(obj))
        {
            m_DicIdle[prefab].Push(obj);
        }
    }
}
