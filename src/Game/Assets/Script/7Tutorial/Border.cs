using System;
using System.Collections.Generic;
using UnityEngine;

// A corner of a tutorial pase's border.
public class Point
{
}

// Draws the border around a tutorial pase through its points.
public class Border : MonoBehaviour
{
    public void SetBorderMesh(List<Point> points)
    {
        throw new NotImplementedException();
    }
}
