/*
 * Shows and grants the mission reward for the current part. Init reads the m_missiongold row at
 * StageItemManager's CurrentPart, fills the labels, collects each item type with a positive count
 * and sets at most two item sprites. RewardClick, which the back button also calls, slides the
 * popup down, clears the mission timer and the saved mission level, then adds the gold and the
 * collected item counts and saves each count. Init must run before RewardClick, because
 * RewardClick uses the gold and the lists that Init fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionRewardPop : BackClickPop {

    public UILabel titletxt;
    public UILabel getbutton;
    public UILabel goldtxt;
    public List<UISprite> List_ItemSprite;
    private int rewardgold;
    private List<CashItem> List_Item = new List<CashItem>();
    private List<int> List_ItemCnt = new List<int>();

	public void Init()
	{
        // RewardClick sets this key back to 0, so it holds a nonzero level only between showing
        // this popup and taking the reward.
        SecurityPlayerPrefs.SetInt("nowmissionlevel", GameManager.Instance.m_GameData.NowMissionLevel);//닫기누른거못돌아가면
        titletxt.text = TableDataManager.Instance.GetLocalizeText(144);
        getbutton.text = TableDataManager.Instance.GetLocalizeText(145);
        rewardgold = Singleton<TableDataManager>.Instance.m_missiongold[StageItemManager.Instance.CurrentPart].rewardgold;
        goldtxt.text = rewardgold.ToString();
        List_Item.Clear();
        List_ItemCnt.Clear();
        // Slot i of the item array is used as the CashItem value (CashItem)i. Only slots with a
        // positive count are kept, so List_Item and List_ItemCnt stay parallel. For example,
        // counts {0,2,1} give items 1 and 2 with counts 2 and 1.
        for (int i = 0; i < 3; ++i)
        {
            if (Singleton<TableDataManager>.Instance.m_missiongold[StageItemManager.Instance.CurrentPart].item[i] > 0)
            {
                List_Item.Add((CashItem)i);
                List_ItemCnt.Add(Singleton<TableDataManager>.Instance.m_missiongold[StageItemManager.Instance.CurrentPart].item[i]);
            }
        }
        for (int i = 0; i < List_Item.Count; ++i)
        {
            if (List_Item.Count != 2)
                Debug.LogError("보상 아이템을 UI에 맞춰서 무조껀 2가지만 주기로 했는데 테이블에 문제가 있다!");

            // There are only two sprite slots, so items past the second are not shown, and
            // RewardClick applies the same cap when granting.
            if (i >= 2)
                break;

            switch (List_Item[i])
            {
                case CashItem.Hammer:
                    List_ItemSprite[i].spriteName = "item_01";
                    break;
                case CashItem.Bomb:
                    List_ItemSprite[i].spriteName = "item_02";
                    break;
                case CashItem.Lightning:
                    List_ItemSprite[i].spriteName = "item_03";
                    break;
            }
        }
	}

    public void RewardClick()
    {
        gameObject.GetComponent<Parent_Pop>().MoveToBottom();
        TimeManager.Instance.m_missionremaintime = 0;
        SecurityPlayerPrefs.SetInt("nowmissionlevel", 0);
        WorldMapUI.instance.GoldSetting(rewardgold);
        for (int i = 0; i < List_Item.Count; ++i)
        {
            if (i >= 2)
                break;

            // MyItemCnt and the "MyItem" + index key both use the CashItem integer value as their
            // index.
            int itemIndex = (int)List_Item[i];
            GameManager.Instance.m_GameData.MyItemCnt[itemIndex] += List_ItemCnt[i];
            SecurityPlayerPrefs.SetInt("MyItem" + itemIndex, GameManager.Instance.m_GameData.MyItemCnt[itemIndex]);
        }
    }

    public override void BackButtonClick()
    {
        RewardClick();
    }
}
