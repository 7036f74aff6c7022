/*
 * A plain popup whose exit and back buttons both play the return-to-game animation.
 */
using UnityEngine;

public class NormalPop : BackClickPop {

    public void ExitClick()
    {
        gameObject.GetComponent<Parent_Pop>().ComeBackGame();
    }

    public override void BackButtonClick()
    {
        ExitClick();
    }
}
