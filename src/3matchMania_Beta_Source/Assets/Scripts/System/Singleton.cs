/*
 * Lazily found-or-created MonoBehaviour instance: the first Instance read looks for an existing T
 * in the scene, and only if there is none makes a GameObject named after T, kept across scene
 * loads, and adds T to it.
 */
using UnityEngine;

// MonoBehaviour 싱글톤 : 처음 쓸 때 오브젝트를 만든다
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType<T>();
            }
            if (m_Instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(obj);
                m_Instance = obj.AddComponent<T>();
            }
            return m_Instance;
        }
    }
}
