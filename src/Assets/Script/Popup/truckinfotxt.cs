using System.Collections.Generic;
using UnityEngine;

// The labels of one truck's info line.
public class truckinfotxt : MonoBehaviour
{
    public List<UILabel> infotxt = new List<UILabel>();
}
