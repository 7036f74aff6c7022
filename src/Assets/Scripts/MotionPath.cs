using System;
using UnityEngine;

// A polyline through controlPoints; a point with z == 0 marks a stage.
public class MotionPath : MonoBehaviour
{
    public int[] stageindex;
    public Vector3[] controlPoints;
    public bool IsRebuild;

    public void Rebuild()
    {
        throw new NotImplementedException();
    }

    public float GetNormalizedUV(int index)
    {
        throw new NotImplementedException();
    }

    public Vector3 PointOnNormalizedPath(float t)
    {
        throw new NotImplementedException();
    }
}
