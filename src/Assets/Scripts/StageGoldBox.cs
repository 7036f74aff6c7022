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
    }
}
