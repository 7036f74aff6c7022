using UnityEngine;

/// <summary>
/// Base for screens. Subclasses supply StartUI and EndUI, and destroying the object calls EndUI.
/// </summary>
public abstract class UI_Base : MonoBehaviour
{
    public GAMESTATE m_GameState = GAMESTATE.Appear;

    public abstract void StartUI ();
    public abstract void EndUI ();

    public virtual void OnDestroy()
    {
        EndUI();
    }

}
