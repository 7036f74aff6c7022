using UnityEngine;

// The player's truck shown in the car port.
public class CarPortTruck : MonoBehaviour
{
}
