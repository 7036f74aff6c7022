/*
 * Makes the UIRoot fit the screen width, and switches it to fit height when the screen's width
 * over height exactly equals one of the listed x/y ratios.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class FitController : MonoBehaviour
{
    public System.Collections.Generic.List<Vector2> m_ListPPI_Ratio;

    private UIRoot uiroot;
    void Awake()
    {

        uiroot = transform.GetComponent<UIRoot>();

        uiroot.fitWidth = true;
        uiroot.fitHeight = false;

        float ratio = (float)Screen.width / (float)Screen.height;
        float PPI_ratio = 0;

        for (int i = 0; i < m_ListPPI_Ratio.Count; i++)
        {
            //x / y
            PPI_ratio = m_ListPPI_Ratio[i].x / m_ListPPI_Ratio[i].y;
            // Float equality with no tolerance, and the first match stops the search.
            if (ratio == PPI_ratio)
            {
                uiroot.fitWidth = false;
                uiroot.fitHeight = true;
                break;
            }
        }
    }
}
