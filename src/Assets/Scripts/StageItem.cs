using UnityEngine;

// A stage button on the world map: number, stars, mission sprite, gold box.
public class StageItem : MonoBehaviour
{
    public int theme;
    public int StageNumber;
    public int stagePart;
    public int gold;
    public int acquiredStar;
    public int NeedStar;
    public StageGoldBox cgoldbox;

    public UILabel stagetxt;
    public UISprite stagebg;
    public GameObject[] star;

    // the stage's number from 1, on the button and in its name
    public void StageNumberSetting()
    {
        stagetxt.text = (StageNumber + 1).ToString();
        gameObject.name = "Stage" + (StageNumber + 1);
    }

    public void GoldBoxSetting()
    {
        cgoldbox.gameObject.SetActive(true);
    }

    public void stagestarsetting(int cnt)
    {
        acquiredStar = cnt;

        for (int i = 0; i < star.Length; i++)
        {
            star[i].SetActive(i < cnt);
        }
    }

    // mission sprite: button0..6 reached, g0 ahead
    public void BGSetting(string sprite)
    {
        stagebg.spriteName = sprite;
    }

    // the stars just won, shown when the map opens after the clear
    public void aquiredStarSetting(int cnt)
    {
        stagestarsetting(cnt);
    }

    // the stars won, when the next stage starts from the result without the map
    public void DirachiveStarSetting(int cnt)
    {
        stagestarsetting(cnt);
    }

    // 버튼 터치: 도달한 스테이지면 시작, 앞의 스테이지는 무시
    void OnClick()
    {
        if (!GameManager.Instance.m_isTouch || StageNumber > StageItemManager.Instance.TotalnowStage)
        {
            return;
        }

        StageItemManager.Instance.nextplaychk = true;
        GameManager.Instance.playquitchk = false;
        StageItemManager.Instance.nowPart = stagePart;
        StageItemManager.Instance.nowplaystage = StageNumber;
        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        GameManager.Instance.GameStart(StageNumber + 1);
    }
}
