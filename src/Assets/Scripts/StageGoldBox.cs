using System.Collections;
using UnityEngine;

// The gold box beside a stage button.
public class StageGoldBox : MonoBehaviour
{
    public GameObject closebox;
    public GameObject openbox; // OpenGoldBox: 열리는 연출 뒤 골드 상자 팝업

    // opens the box: its gold goes to the player and is saved
    public void openAniSetting()
    {
        WorldMapUI.instance.GoldSetting(StageItemManager.Instance.Gold);
        closebox.SetActive(false);
        openbox.SetActive(true);
        StartCoroutine(Co_NextStage());
    }

    // when the gold box popup (9) has been closed, the map moves on as it does after a clear without a box
    IEnumerator Co_NextStage()
    {
        GameObject pop = Popup_Manager.INSTANCE.popup_list[9];
        while (!pop.activeSelf)
        {
            yield return null;
        }
        while (pop.activeSelf)
        {
            yield return null;
        }
        StageItemManager.Instance.goldboxchk = false;
        if (StageItemManager.Instance.nextplaychk)
        {
            StageItemManager.Instance.NextStageMove();
        }
    }
}
