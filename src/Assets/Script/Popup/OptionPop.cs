/*
 * The options screen. Init matches the toggle icons to the sound and notification state, applies
 * fonts and fills the localized labels. Each toggle flips a flag in m_GameData, copies it into
 * SoundManager or the notification icon setting, saves it through SecurityPlayerPrefs and updates
 * its icon. Other buttons push popups by index, open a support mail, send a coupon code or log in
 * and out of Facebook. Save and load go through a confirmation NoticePop whose callback opens the
 * cloud save. Opening the privacy URL sets urlOpened, and the opt-out status is fetched again when
 * the app regains focus.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System;
using TMPro;

public class OptionPop : BackClickPop
{
	public UILabel userID;
	public UILabel title, nitification, howtoplay, support, notification, PrivacyPolicyLabel, TermsofServiceLabel;
	public UISprite chkbox, chkeckon;
	public UISprite effect_off, bgsound_off;
    public GameObject Cp_Obj;
    public UILabel lb_InputField;
    public UILabel language_label;
    public UILabel FaceBookLabel; // login, logout
    /// <summary>
    /// Set when the privacy URL is opened. OnApplicationFocus reads it to refresh the opt-out
    /// status once on return.
    /// </summary>
    private bool urlOpened;

    public TextLocalization SaveLocalization;
    public TextLocalization LoadLocalization;

    public void Init()
	{
        optionchk();
        fontchange();

        userID.text = TableDataManager.Instance.GetLocalizeText(297) + Native_Brige.GetUUID();
		title.text = TableDataManager.Instance.GetLocalizeText(19);
		nitification.text = TableDataManager.Instance.GetLocalizeText(20);
		howtoplay.text = TableDataManager.Instance.GetLocalizeText(21);
		support.text = TableDataManager.Instance.GetLocalizeText(22);
        language_label.text = TableDataManager.Instance.GetLocalizeText(184);
        lb_InputField.text = TableDataManager.Instance.GetLocalizeText(181);

		PrivacyPolicyLabel.text = TableDataManager.Instance.GetLocalizeText(239);
		TermsofServiceLabel.text = TableDataManager.Instance.GetLocalizeText(240);
		
        // OnEnable is called by hand here, not through Unity's enable event.
        SaveLocalization.OnEnable();
        LoadLocalization.OnEnable();

        // The label shows text 298 when logged in and 299 otherwise. The login callback and logout
        // reuse the same pair.
        FaceBookLabel.text = FaceBook_Manager.IsLoggedIn ? TableDataManager.Instance.GetLocalizeText(298) : TableDataManager.Instance.GetLocalizeText(299);
    }

    public void OnClickFacebookLogin()
    {
        if (!FaceBook_Manager.IsLoggedIn)
            FaceBook_Manager.Instance.FBLogin((isSuccess, msg) => {
                // An empty msg only adds a log line, and the label is still set from isSuccess.
                if (string.IsNullOrEmpty(msg))
                    Debug.Log("[OptionPop]FB Login Failed in FacebookLogin.");
                FaceBookLabel.text = isSuccess ? TableDataManager.Instance.GetLocalizeText(298) : TableDataManager.Instance.GetLocalizeText(299);
            });
        else
        {
            // After logout the label is set to the logged-out text at once, without waiting for
            // any callback.
            FaceBook_Manager.Instance.FBLogout();
            FaceBookLabel.text = TableDataManager.Instance.GetLocalizeText(299);
        }
    }

    public void fontchange()
    {
        FontManager[] fontmanager = GetComponentsInChildren<FontManager>();

        for (int i = 0; i < fontmanager.Length; ++i)
        {
            fontmanager[i].FontSetting();
        }
    }

    public void optionchk()
    {
        // These icons follow SoundManager's flags, while the toggles below test m_GameData. The
        // toggles keep the two in step by writing both.
        if (!SoundManager.Instance.isEffect)
        {
            effect_off.gameObject.SetActive(true);
        }
        else
        {
            effect_off.gameObject.SetActive(false);
        }
        if (!SoundManager.Instance.isBGM)
        {
            bgsound_off.gameObject.SetActive(true);
        }
        else
        {
            bgsound_off.gameObject.SetActive(false);
        }

        // The check icon is only switched on here. When Notification is 0 the icon is left as it
        // is.
        if (GameManager.Instance.m_GameData.Notification == 1)
        {
            chkeckon.gameObject.SetActive(true);
        }
    }

    public void EffectSoundSetting()
    {
        // The click sound is played only in the turning-on branch, after isEffect is set to true.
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
        // A click during a BGM fade is ignored and changes no state.
        if (SoundManager.Instance.isFading)
            return;

        if (!GameManager.Instance.m_GameData.Bg_Snd)
        {
            SoundManager.Instance.isBGM = true;
            SoundManager.Instance.PlayEffect("button_click");
            // Turning music on from this screen always starts intro_bgm.
            SoundManager.Instance.PlayBGM("intro_bgm");
            SecurityPlayerPrefs.SetBool("isBGM", true);
            bgsound_off.gameObject.SetActive(false);
            GameManager.Instance.m_GameData.Bg_Snd = true;
        }
        else if (GameManager.Instance.m_GameData.Bg_Snd)
        {
            SoundManager.Instance.isBGM = false;
            SoundManager.Instance.PlayEffect("button_click");
            SoundManager.Instance.StopBGM(false);
            SecurityPlayerPrefs.SetBool("isBGM", false);
            bgsound_off.gameObject.SetActive(true);
            GameManager.Instance.m_GameData.Bg_Snd = false;
        }
    }

    public void NotificationSetting()
    {
        // Notification is handled as a 0/1 flag. Any other value matches neither branch, and the
        // click then does nothing.
        if (GameManager.Instance.m_GameData.Notification == 0)
        {
            GameManager.Instance.m_GameData.Notification = 1;
            SecurityPlayerPrefs.SetInt("notification", 1);
            Singleton<SoundManager>.Instance.PlayEffect("button_click");
            chkeckon.gameObject.SetActive(true);
            IGAWorks_Manager.instance.SetNotificationIcon(true);
        }
        else if (GameManager.Instance.m_GameData.Notification == 1)
        {
            GameManager.Instance.m_GameData.Notification = 0;
            SecurityPlayerPrefs.SetInt("notification", 0);
            Singleton<SoundManager>.Instance.PlayEffect("button_click");
            chkeckon.gameObject.SetActive(false);
            IGAWorks_Manager.instance.SetNotificationIcon(false);
        }
    }

    public void Support()
    {
        string recipient = "support@puzzle-studio.example";
        string subject = MyEscapeURL("★JewelsFantasy★ Support Mail");
        string body = MyEscapeURL("-------------------------------------\nUserID:" + Native_Brige.GetUUID() + "\nDevice Model:" + SystemInfo.deviceModel + "\nDevice OS:" + SystemInfo.operatingSystem + "\n-------------------------------------\n");
        Application.OpenURL("mailto:" + recipient + "?subject=" + subject + "&body=" + body);
    }

    public static string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void LanguageClick()
    {
        Popup_Manager.INSTANCE.popup_index = 32;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    /// <summary>
    /// Back closes this screen with the slide-down animation, not the return-to-game one.
    /// </summary>
    public override void BackButtonClick()
    {
        gameObject.GetComponent<Parent_Pop>().MoveToBottom();
    }

    public void displayhowtoplay()
    {
        Popup_Manager.INSTANCE.popup_index = 5;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void Save()
    {
        Popup_Manager.INSTANCE.popup_index = 33;
        // Popup 33 gets its message and Save_Action before it is pushed. The action runs only
        // through NoticePop.ButtonClick, not when the popup is exited.
        Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().notice_setting(TableDataManager.Instance.GetLocalizeText(191), Save_Action);
        Popup_Manager.INSTANCE.Popup_Push();
    }
    public void Save_Action()
    {
        // Save_Action and Load_Action use the same slot name "jw_sd" and differ only in
        // SaveGameType.
        GPGS_Manager.Instance.OpenSavedGame("jw_sd", GPGS_Manager.SaveGameType.Save, true, LoadingType.Circle);
    }


    public void Load()
    {
        Popup_Manager.INSTANCE.popup_index = 33;
        Popup_Manager.INSTANCE.popup_list[33].GetComponent<NoticePop>().notice_setting(TableDataManager.Instance.GetLocalizeText(194), Load_Action);
        Popup_Manager.INSTANCE.Popup_Push();

    }
    public void Load_Action()
    {
        GPGS_Manager.Instance.OpenSavedGame("jw_sd", GPGS_Manager.SaveGameType.Load, true, LoadingType.Circle);
    }

    public void CpApply()
    {
        Debug.Log("okcp : "+lb_InputField.text);
        // The label text is sent as the coupon code without changes.
        string cp_str = lb_InputField.text;
        NetWorkManager.instance.Req_confirmCoupon(cp_str);
    }

	public void PrivacyPolicy()
    {
        // When CheckGDPR returns true the privacy URL is fetched and opened; otherwise popup 40 is
        // shown.
        if (UI_Main.Instance.CheckGDPR())
            OpenDataPrivacyUrl();
        else
        {
            Popup_Manager.INSTANCE.popup_index = 40;
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    private void OnFailure(string reason)
    {
        Debug.LogWarning(string.Format("Failed to get data privacy url: {0}", reason));
    }


    private void OpenUrl(string url)
    {
        Debug.Log(string.Format("Received data privacy URL: {0}", url));
        urlOpened = true;
        Application.OpenURL(url);
    }

    private void OpenDataPrivacyUrl()
    {
        // The fetch is asynchronous. OpenUrl runs with the URL on success, and OnFailure runs with
        // the reason on error.
        DataPrivacy.FetchPrivacyUrl(OpenUrl, OnFailure);
    }

    void OnApplicationFocus(bool hasFocus)
    {
        // urlOpened is cleared before the status is fetched, so only the first focus return after
        // opening the URL refreshes it.
        if (hasFocus && urlOpened)
        {
            urlOpened = false;

            DataPrivacy.FetchOptOutStatus(null);
        }
    }

	public void TermsofService()
    { 
        Popup_Manager.INSTANCE.popup_index = 39;
        Popup_Manager.INSTANCE.Popup_Push();
    }
}
