/*
 * Drives the popup animations through Animator bools. MoveToBottom and ComeBackGame set TO_BOTTOM
 * and COMEBACK_GAME. Popup_pop_WorldMap and Popup_pop_Game clear the matching bool, pop the top
 * popup from Popup_Manager and then continue the game flow. Popup_pop_WorldMap may go on to the
 * next stage or end the match. Popup_pop_Game restarts a stage or a special-mission stage when a
 * restart, replay or special-mission flag is set, and then clears those flags.
 */
using UnityEngine;

public class Parent_Pop : MonoBehaviour {

    [SerializeField]
    private Animator ani;
  
    void Start()
    {
        // Start replaces the serialized ani with the Animator on this same object.
        ani = GetComponent<Animator>();      
    }

    public void MoveToBottom()
    {
        ani.SetBool("TO_BOTTOM", true);
    }

    public void ComeBackGame()
    {
        ani.SetBool("COMEBACK_GAME", true);
    }

    public void Vib_Start()
    {
        ani.SetBool("VIB_CHK", true);
    }

    public void Vib_End()
    {
        ani.SetBool("VIB_CHK", false);
    }

    public void Popup_pop_WorldMap()
    {
        // TO_BOTTOM is cleared before popping, so the bool is false the next time this popup is
        // used.
        ani.SetBool("TO_BOTTOM", false);
        Popup_Manager.INSTANCE.Popup_Pop();

        if (GameManager.Instance.m_CrruntUI.m_GameState == GAMESTATE.ThreeMatch)
        {
            // The next stage starts only when m_playnextdir is set and the stage just played is
            // the one right after TotalnowStage. For example, TotalnowStage 14 requires
            // m_StageIndex 15.
            if (GameManager.Instance.m_playnextdir && MatchManager.Instance.m_StageIndex == StageItemManager.Instance.TotalnowStage + 1)
            {
                StageItemManager.Instance.DirNextStage();
                GameManager.Instance.newstageclear = false;
            }
            //pausepop에서 들어왔을때나 done ok에서 누르면 광고팝업버튼이 넘어가서 조건을 걸어줌
            else if (Popup_Manager.INSTANCE.popup_index != 0) //게임 일시 정지에서 버튼을 눌렀을때 들어옴... 겜 끝낼 타이밍이였음.
                MatchManager.Instance.EndGame();
        }

        // This flag is cleared on every call, whether or not the next stage was started.
        GameManager.Instance.m_playnextdir = false;

    }

    public void Popup_pop_Game()
    {
        ani.SetBool("COMEBACK_GAME", false);
        Popup_Manager.INSTANCE.Popup_Pop();

        if (GameManager.Instance.m_restatchk || GameManager.Instance.m_replaychk || GameManager.Instance.m_specialmissionstart)//실패추천에서 넘어오면
        {
            if (GameManager.Instance.m_specialmissionchk)
            {
                // The base id is 10000 + part * 10 + mission level, and 1 is added when starting.
                // For example, part 3 at level 2 gives 10032 and starts stage 10033.
                int index = 10000 + StageItemManager.Instance.CurrentPart * 10 + GameManager.Instance.m_GameData.NowMissionLevel;
                //기존에 playstage와 겹치면 새로만들어야함 그래서...
                if (GameManager.Instance.m_CrruntUI.m_GameState == GAMESTATE.ThreeMatch)
                {
                    MatchManager.Instance.StartGame(index + 1);
                }
                else
                {
                    // Outside match-3 the game state is switched first, and then GameStart
                    // launches the stage.
                    GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
                    GameManager.Instance.GameStart(index + 1);
                }
            }
            else
            {
                MatchManager.Instance.StartGame(MatchManager.Instance.m_StageIndex);
            }
            // All three flags are cleared after the start, so a later pop does not restart the
            // stage again.
            GameManager.Instance.m_specialmissionstart = false;
            GameManager.Instance.m_restatchk = false;
            GameManager.Instance.m_replaychk = false;
        }
    }
        
    public void OnClickPopupCloseButten()
    {
        Popup_Manager.INSTANCE.Popup_Pop();
    }
}
