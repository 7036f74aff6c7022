/*
 * Reveals the listed objects one after another. Awake hides them, each enable restarts a coroutine
 * that activates them in list order 0.1 seconds apart, and disable stops it and hides them all
 * again. Null entries are skipped without waiting.
 */
using UnityEngine;
using System.Collections;

public class ObjectControl : MonoBehaviour
{
    public const float m_DelayTime = 0.1f;
    public System.Collections.Generic.List<GameObject> m_ListObj;
    void Awake()
    {
        for (int i = 0; i < m_ListObj.Count; i++)
        {
            if (m_ListObj[i] == null)
            {
                continue;
            }

            m_ListObj[i].SetActive(false);
        }
    }


    void OnEnable()
    {
        StopAllCoroutines();
        StartCoroutine(Co_Active());
    }

    IEnumerator Co_Active()
    {
        for (int i = 0; i < m_ListObj.Count; i++)
        {
            if (m_ListObj[i] == null)
            {
                continue;
            }

            m_ListObj[i].SetActive(true);

            yield return new WaitForSeconds(m_DelayTime);
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();

        for (int i = m_ListObj.Count - 1; i >= 0; i--)
        {
            if (m_ListObj[i] == null)
            {
                continue;
            }

            m_ListObj[i].SetActive(false);
        }
    }
}
