using UnityEngine;

// Spins its object (the rainbow item's sphere).
public class Rotate : MonoBehaviour
{
    public int Speed;
}
