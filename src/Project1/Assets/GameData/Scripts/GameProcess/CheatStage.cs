using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class CheatStage : MonoBehaviour {
    public enum CommandID {
        Left,
        Right
    }

    [SerializeField]
    private Transform LeftButton;
    [SerializeField]
    private Transform RightButton;
    [SerializeField]
    private UIInput StageInput;
    [SerializeField]
    private UIInput TiemScaleInput;
    [SerializeField]
    private List<CommandID> Command = new List<CommandID>();
    private List<CommandID> CommandInput = new List<CommandID>();

    private Coroutine myRoutine;
    private void OnEnable() {
        CommandInput.Clear();
    }


    public bool isCanUseCheat {
        get {
            bool isCan = false;
#if UNITY_EDITOR || (UNITY_IOS && DEV)
            isCan = true;
#endif
            return isCan;
        }
    }

    public void PushCommand(Transform item) {

        if(!isCanUseCheat) {
            return;
        }

        if(item == RightButton) {
            CommandInput.Add(CommandID.Right);
        } else if(item == LeftButton) {
            CommandInput.Add(CommandID.Left);
        }

        if(CommandInput.SequenceEqual(Command)) {
            gameObject.SetActive(true);
        } else {
            Invoke("RunResetCommand", 1f);
        }
    }

    private void RunResetCommand() {
        CommandInput.Clear();
    }

    public void SubmitCheat() {
        if(!isCanUseCheat) {
            return;
        }

        int index = 0;
        float TimeScale = 0;
        int CurrentPart = 0, CurrentStage = 0;
        if(!int.TryParse(StageInput.value, out index)) {
            Debug.LogError("[Stage]Parse Fail : SubmitCheat");
        }

        if(!float.TryParse(TiemScaleInput.value, out TimeScale)) {
            Debug.LogError("[TiemScale]Parse Fail : SubmitCheat");
        } else {
            Time.timeScale = TimeScale;
        }

        index -= 1;
        if(index > 0) {
            CurrentStage = index;
            for(int i = 0; i < StageItemManager.Instance.motionPath.Length; i++) {
                if(CurrentStage > StageItemManager.Instance.StageCount[i] - 1) {
                    CurrentStage -= (StageItemManager.Instance.StageCount[i] - 1);
                    if(CurrentPart < StageItemManager.Instance.motionPath.Length - 1) {
                        CurrentPart += 1;
                    } else {
                        CurrentStage = (StageItemManager.Instance.StageCount[i] - 1);
                    }
                } else {
                    break;
                }
            }

            SSD ssd;
            int TotalStarCount = 0;
            for(int i = 1; i <= index; i++) {
                ssd = GameManager.Instance.m_GameData.Dic_SSD[i];
                ssd.BestScore = 9999;
                ssd.BestStartCnt = 3;
                GameManager.Instance.m_GameData.SSD_Save(i, ssd);
                TotalStarCount += 3;
            }

            SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
            SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);
            SecurityPlayerPrefs.SetInt("MyStar", TotalStarCount);
            SecurityPlayerPrefs.SetInt("MyGold", 100000);
        }

    }

    public void OnClickReSet() {
        for(int i = 0; i < 600; i++) {
            SSD ssd = GameManager.Instance.m_GameData.SSD_GetData(i + 1);
            ssd.Init();
            GameManager.Instance.m_GameData.SSD_Save(i + 1, ssd);
        }

        SecurityPlayerPrefs.SetBool("GamePalyFirst", true);
        SecurityPlayerPrefs.SetInt("Login", 0);
        SecurityPlayerPrefs.SetInt("CurrenPart", 0);
        SecurityPlayerPrefs.SetInt("CurrentStage", 0);
        DataManager.SaveToPlayerPrefs<myfoodtruckdata>("myfoodtruckdata", null);

        SecurityPlayerPrefs.SetInt("MyGold", 0);
        SecurityPlayerPrefs.SetInt("MyStar", 0);
        SecurityPlayerPrefs.SetInt("trucktutorialchk", 0);

        SecurityPlayerPrefs.SetInt("GPGSclearstageindex", 0);
        SecurityPlayerPrefs.SetInt("GPGSmybesttruckindex", 0);
        SecurityPlayerPrefs.SetInt("GPGSmystarindex", 0);
        SecurityPlayerPrefs.SetInt("GPGScomboindex", 0);
        SecurityPlayerPrefs.SetInt("GPGSclearpoint", 0);

        SecurityPlayerPrefs.SetInt("addfreechk", 0);
        SecurityPlayerPrefs.SetInt("raterecodechk", 0);

        SecurityPlayerPrefs.SetLong("FreeCoinTime", 0);
        SecurityPlayerPrefs.SetInt("FreeRewardnowindex", 0);

        SecurityPlayerPrefs.SetBool("SpecialPopchk", false);
        for(int i = 0; i < GameManager.Instance.m_GameData.MyItemCnt.Count; i++) {
            SecurityPlayerPrefs.SetInt("MyItem" + i, 0);
        }
        SecurityPlayerPrefs.SetBool("SpecialPopchk", false);
        SecurityPlayerPrefs.SetInt("Packageitem1buychk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem2buychk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem3buychk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem4buychk", 0);

        SecurityPlayerPrefs.SetInt("FreeUsecnt", 0);
        SecurityPlayerPrefs.SetInt("FreeUseTruckGrade", 0);

        SecurityPlayerPrefs.SetInt("sharechk", 0);

        int CoverReset = UI_ThreeMatch.Instance != null ? UI_ThreeMatch.Instance.CashItemCovers.Count : 3;
        for(int i = 0; i < CoverReset; i++) {
            SecurityPlayerPrefs.SetBool("ItemCovers" + i, true);
        }

        System.DateTime tDt = System.DateTime.Now.AddSeconds(60 * 60 * 24);
        long dTlong = tDt.Ticks;
        TimeManager.Instance.m_missionremaintime = dTlong;
    }

    public void OnClickClose() {
        gameObject.SetActive(false);
    }
}
