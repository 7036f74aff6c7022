using UnityEngine;

// The world map's UI (GAMESTATE.WorldMap): gold and the my-truck button.
public class WorldMapUI : UI_Base
{
    public static WorldMapUI instance;

    public Transform mytruckpostion;
    public UILabel goldtxt;

    void Awake()
    {
        instance = this;
    }

    // 월드맵 진입: 골드, 캐릭터와 카메라, 파트; 새 스테이지 클리어면 별, 골드 상자 또는 다음 스테이지로 이동
    public override void StartUI()
    {
        StageItemManager manager = StageItemManager.Instance;

        if (manager.m_GameMgr == null) // UI_Main.ButtonClick 으로 타이틀에서 바로 들어온 경우
        {
            manager.Init();
        }

        goldtxt.text = GameManager.Instance.m_GameData.MyGold.ToString();

        manager.MyPostionSetting();
        manager.EnterWorldMap();

        // Stars and the gold box are handed out only after a newly cleared stage.
        if (GameManager.Instance.newstageclear)
        {
            manager.StageStarSetting(manager.rewardstar);
            manager.GoldBoxAchive();
        }
    }

    public override void EndUI()
    {

    }

    // adds gold, saves it and shows it
    public void GoldSetting(int gold)
    {
        // A negative amount spends gold. The new total is stored under "MyGold" and then shown.
        GameManager.Instance.m_GameData.MyGold += gold;
        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
        goldtxt.text = GameManager.Instance.m_GameData.MyGold.ToString();
    }
}
