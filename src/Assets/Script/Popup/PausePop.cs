/*
 * The pause menu during a match. Init fills the localized labels, runs the resume ad check once
 * when OnResumechk is set and sets the sound icons from the saved preferences. The sound toggles
 * work like OptionPop's, but turning music on picks one of two play tracks at random. Replay, quit
 * and resume set GameManager or StageItemManager flags and start a Parent_Pop animation.
 * Parent_Pop's pop methods read some of these flags, such as m_replaychk.
 */
using UnityEngine;

public class PausePop : BackClickPop
{
    public UILabel title;
	public UILabel resume;
	public UILabel gameinfo;
	public UILabel quit;
    public UISprite effect_off, effect_on, bgsound_off, bgsound_on;

    public void Init()
    {
      
        title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(54);
        resume.text = Singleton<TableDataManager>.Instance.GetLocalizeText(55);
        gameinfo.text = Singleton<TableDataManager>.Instance.GetLocalizeText(204);
        quit.text = Singleton<TableDataManager>.Instance.GetLocalizeText(37);

        // OnResumechk is cleared before ResumeAdsChk runs, so each time the flag is set triggers a
        // single check.
        if (GameManager.Instance.OnResumechk)
        {
            GameManager.Instance.OnResumechk = false;
            Popup_Manager.INSTANCE.ResumeAdsChk(); //2번이상아님 하나를 호출 한거임 resume에서는 
        }

        optionchk();
    }


    public void optionchk()
    {
        // Unlike OptionPop, these icons come from the saved preferences, which count as on when no
        // value is saved.
        bool isEffectOn = SecurityPlayerPrefs.GetBool("isEffect", true);
        bool isBgmOn = SecurityPlayerPrefs.GetBool("isBGM", true);

        if (!isEffectOn)
        {
            effect_off.gameObject.SetActive(true);
        }
        else
        {
            effect_off.gameObject.SetActive(false);
        }
        if (!isBgmOn)
        {
            bgsound_off.gameObject.SetActive(true);
        }
        else
        {
            bgsound_off.gameObject.SetActive(false);
        }
    }

    public void EffectSoundSetting()
    {
        if (!GameManager.Instance.m_GameData.Effect_Snd)
        {
            Singleton<SoundManager>.Instance.isEffect = true;
            Singleton<SoundManager>.Instance.PlayEffect("button_click");
            SecurityPlayerPrefs.SetBool("isEffect", true);
            effect_off.gameObject.SetActive(false);
            GameManager.Instance.m_GameData.Effect_Snd = true;
        }
        else if (GameManager.Instance.m_GameData.Effect_Snd)
        {
            Singleton<SoundManager>.Instance.isEffect = false;
            SecurityPlayerPrefs.SetBool("isEffect", false);
            effect_off.gameObject.SetActive(true);
            GameManager.Instance.m_GameData.Effect_Snd = false;
        }
    }
   
    public void BGSoundSetting()
    {

        if (Singleton<SoundManager>.Instance.isFading)
            return;

        if (!GameManager.Instance.m_GameData.Bg_Snd)
        {
            Singleton<SoundManager>.Instance.isBGM = true;
            Singleton<SoundManager>.Instance.PlayEffect("button_click");
            // Random.Range with int arguments leaves out the upper bound, so it returns 0 or 1 and
            // picks one of the two play tracks.
            if (Random.Range(0, 2) == 0)
            {
                Singleton<SoundManager>.Instance.PlayBGM("play_bgm1");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlayBGM("play_bgm2");
            }
            SecurityPlayerPrefs.SetBool("isBGM", true);
            bgsound_off.gameObject.SetActive(false);
            GameManager.Instance.m_GameData.Bg_Snd = true;
        }
        else if (GameManager.Instance.m_GameData.Bg_Snd)
        {
            Singleton<SoundManager>.Instance.isBGM = false;
            Singleton<SoundManager>.Instance.PlayEffect("button_click");
            Singleton<SoundManager>.Instance.StopBGM(false);
            SecurityPlayerPrefs.SetBool("isBGM", false);
            bgsound_off.gameObject.SetActive(true);
            GameManager.Instance.m_GameData.Bg_Snd = false;
        }
    }

    public void moveToGameinfo()
    {
        // Parent_Pop.Popup_pop_Game reads m_replaychk, starts the stage again and then clears the
        // flag.
        GameManager.Instance.m_replaychk = true;

        gameObject.GetComponent<Parent_Pop>().ComeBackGame();
        Singleton<SoundManager>.Instance.PlayEffect("play_click");

        // The fail is counted only when limit_Move is 5 or less; for example, 5 is counted and 6
        // is not.
        if (MatchManager.Instance.m_CSD.limit_Move <= 5)
            MatchManager.Instance.StageFailCount(true);  // 게임오버없이 Replay한 경우의 Stage Fail Count

        MatchManager.Instance.Analytics_GameEnd(false);
    }

    public void QuitClick()
    {
        // newstageclear decides which flag is set. When it is false, the quit is marked and the
        // next play is cancelled; when it is true, playExitchk is set instead.
        if (!GameManager.Instance.newstageclear)
        {
            GameManager.Instance.playquitchk = true;
            StageItemManager.Instance.nextplaychk = false;
        }
        else
        {
            StageItemManager.Instance.playExitchk = true;
        }

		// Both branches slide the popup down, and the ad setup runs first only when addisplaychk
		// returns true.
		if (Popup_Manager.INSTANCE.addisplaychk())
		{
			Popup_Manager.INSTANCE.adddisplaysetting();
			gameObject.GetComponent<Parent_Pop>().MoveToBottom();
		}
		else
		{
			gameObject.GetComponent<Parent_Pop>().MoveToBottom();
		}
        
        // Quit, like replay, reports the game end with false.
        MatchManager.Instance.Analytics_GameEnd(false);
    }

    public void resumeClick()
    {       
        gameObject.GetComponent<Parent_Pop>().ComeBackGame();
        // resumechk is set after the return-to-game animation has been started.
        GameManager.Instance.resumechk = true;
    }

    public override void BackButtonClick()
    {
        resumeClick();
    }
}
