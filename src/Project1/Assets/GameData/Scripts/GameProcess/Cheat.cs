/*
 * Awake publishes this component as Instance so that ShowLeftMove can be read elsewhere.
 */
using UnityEngine;

public class Cheat : MonoBehaviour {
    public static Cheat Instance;
    public bool ShowLeftMove;

    private void Awake() {
        Instance = this;
    }
}
