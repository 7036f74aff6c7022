using UnityEngine;

// A polyline through controlPoints; a point with z == 0 marks a stage.
public class MotionPath : MonoBehaviour
{
    public int[] stageindex;
    public Vector3[] controlPoints;
    public bool IsRebuild;

    float[] m_Length; // 첫 점부터 각 점까지의 길이

    public void Rebuild()
    {
        m_Length = new float[controlPoints.Length];

        for (int i = 1; i < controlPoints.Length; i++)
        {
            m_Length[i] = m_Length[i - 1] + Vector3.Distance(controlPoints[i - 1], controlPoints[i]);
        }

        IsRebuild = true;
    }

    // the share of the path's length up to that control point
    public float GetNormalizedUV(int index)
    {
        if (!IsRebuild)
        {
            Rebuild();
        }

        return m_Length[index] / m_Length[m_Length.Length - 1];
    }

    // the point at that share of the path's length, in world space
    public Vector3 PointOnNormalizedPath(float t)
    {
        if (!IsRebuild)
        {
            Rebuild();
        }

        float length = Mathf.Clamp01(t) * m_Length[m_Length.Length - 1];

        int i = 1;
        while (i < controlPoints.Length - 1 && m_Length[i] < length)
        {
            i++;
        }

        float segment = m_Length[i] - m_Length[i - 1];
        float f = segment > 0f ? (length - m_Length[i - 1]) / segment : 0f;

        return transform.position + Vector3.LerpUnclamped(controlPoints[i - 1], controlPoints[i], f);
    }
}
