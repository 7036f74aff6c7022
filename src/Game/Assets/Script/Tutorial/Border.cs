using System.Collections.Generic;
using UnityEngine;

// A board cell that a tutorial pase shows (x: column, y: row, 0 = top row).
public class Point
{
    public int x;
    public int y;
}

// The outline around a tutorial pase's cells: a line on every cell side that no other cell of the pase shares.
public class Border : MonoBehaviour
{
    // two vertices per line, in the pase's space (cell x,y centred at x * BoardWidth, -y * BoardHeight)
    public List<Vector3> Vertices = new List<Vector3>();

    public void SetBorderMesh(List<Point> points)
    {
        Vertices.Clear();
        foreach (Point p in points)
        {
            // y - 1 is the row above, since row 0 is the top. A side is drawn only when no cell of
            // the pase lies across it. One cell alone gives 4 lines (8 vertices); two cells side
            // by side give 6 lines, because their shared side is skipped.
            if (!Contains(points, p.x, p.y - 1))
                AddLine(p.x, p.y, p.x + 1, p.y);
            if (!Contains(points, p.x, p.y + 1))
                AddLine(p.x, p.y + 1, p.x + 1, p.y + 1);
            if (!Contains(points, p.x - 1, p.y))
                AddLine(p.x, p.y, p.x, p.y + 1);
            if (!Contains(points, p.x + 1, p.y))
                AddLine(p.x + 1, p.y, p.x + 1, p.y + 1);
        }
    }

    bool Contains(List<Point> points, int x, int y)
    {
        // Linear search, so building the outline costs the square of the cell count.
        return points.Exists(p => p.x == x && p.y == y);
    }

    // a line between two cell corners (corner x,y = top left of cell x,y)
    void AddLine(int x1, int y1, int x2, int y2)
    {
        // A corner sits half a cell up and to the left of its cell's centre: corner 0,0 is at
        // (-0.5 * BoardWidth, 0.5 * BoardHeight).
        Vertices.Add(new Vector3((x1 - 0.5f) * MatchDefine.BoardWidth, -(y1 - 0.5f) * MatchDefine.BoardHeight));
        Vertices.Add(new Vector3((x2 - 0.5f) * MatchDefine.BoardWidth, -(y2 - 0.5f) * MatchDefine.BoardHeight));
    }
}
