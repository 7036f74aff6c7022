/*
 * Plain data for one TutorialOrder, filled by GetOrderInfo and read by Init; Type names the
 * order's class.
 */
using UnityEngine;

public class TutorialOrderInfo
{
    public int   ID = 0;
    public int   Order = 0;
    public bool  isNotUseOrder = false;
    public int   ParticleIndex = 0;
    public float Time = 1;
    public ColorType  Color     = ColorType.RED;
    public string Type = string.Empty;
    public int   NextOrderID = -1;
    public string addData = string.Empty;
}
