// The popups' part of the scene: Popup_Manager with popup_list by index, each popup with its
// widgets (blank art), a Parent_Pop and an Animator that plays the events its controller would,
// and the buttons that open them.
using System.Collections.Generic;
using UnityEngine;

// An NGUI button whose On Click the inspector wires to "popup_index = index; Popup_Push()".
public class PopupButton : MonoBehaviour
{
    /// <summary>
    /// The popup_list slot this button opens; BuildPopups sets it from the popup constants, e.g. 2
    /// for the option button.
    /// </summary>
    public int index;

    /// <summary>
    /// NGUI sends OnClick to the clicked object; Popup_Push is called with no argument, so
    /// popup_index has to be set on the manager before it.
    /// </summary>
    void OnClick()
    {
        Popup_Manager.INSTANCE.popup_index = index;
        Popup_Manager.INSTANCE.Popup_Push();
    }
}

public static partial class Scene
{
    /// <summary>
    /// Slots in popup_list. The gaps between them (6 to 8, 10, 12 to 31, 34 to 38) stay null,
    /// because MakePopup pads the list with nulls up to each index it uses.
    /// </summary>
    public const int PausePopup = 1, OptionPopup = 2, MissionRewardPopup = 3, MyBestTruckPopup = 4,
        HowToPlayPopup = 5, GoldBoxPopup = 9, StarGatePopup = 11, LanguagePopup = 32, NoticePopup = 33,
        TermsPopup = 39, PrivacyPopup = 40;

    // A popup at popup_list[index]: closed, with Parent_Pop and the animator events TO_BOTTOM and COMEBACK_GAME.
    static T MakePopup<T>(Popup_Manager pm, int index, string name) where T : Component
    {
        // The popup is created inactive so that it starts closed. The Animator and Parent_Pop sit
        // on the same object as the popup's own component.
        GameObject pop = Make(name, pm.transform);
        pop.SetActive(false);
        Animator ani = pop.AddComponent<Animator>();
        ani.AddEvent("TO_BOTTOM", "Popup_pop_WorldMap");
        ani.AddEvent("COMEBACK_GAME", "Popup_pop_Game");
        pop.AddComponent<Parent_Pop>();
        // Grows the list with null slots until index fits. For index 5 on a list of 2 items, four
        // nulls are added (count 3, 4, 5, 6) and slot 5 is then overwritten. A slot that is
        // already filled is replaced.
        while (pm.popup_list.Count <= index)
        {
            pm.popup_list.Add(null);
        }
        pm.popup_list[index] = pop;
        // Returns the popup's own component, whose fields the caller then fills with the widgets
        // it creates.
        return pop.AddComponent<T>();
    }

    /// <summary>
    /// text is a TextLocalization index. The default of -1, or any negative value, leaves the label
    /// without a TextLocalization.
    /// </summary>
    static UILabel Label(string name, Transform parent, int text = -1)
    {
        UILabel label = Make<UILabel>(name, parent);
        if (text >= 0)
        {
            label.gameObject.AddComponent<TextLocalization>().index = text;
        }
        return label;
    }

    static UISprite Sprite(string name, Transform parent)
    {
        // The object name doubles as the sprite name, so each blank sprite is told apart by its
        // name alone.
        UISprite sprite = Make<UISprite>(name, parent);
        sprite.spriteName = name;
        return sprite;
    }

    /// <summary>
    /// A sprite carrying a PopupButton, so clicking it opens popup_list[index].
    /// </summary>
    static void Button(string name, Transform parent, int index)
    {
        Sprite(name, parent).gameObject.AddComponent<PopupButton>().index = index;
    }

    public static Popup_Manager BuildPopups(Transform root, Transform worldUI, Transform matchUI)
    {
        Popup_Manager pm = Make<Popup_Manager>("Popup_Manager", root);

        PausePop pause = MakePopup<PausePop>(pm, PausePopup, "PausePop");
        Transform t = pause.transform;
        pause.title = Label("title", t);
        pause.resume = Label("resume", t);
        pause.gameinfo = Label("gameinfo", t);
        pause.quit = Label("quit", t);
        pause.effect_on = Sprite("effect_on", t);
        // Each off sprite is a child of its on sprite, giving one object tree per toggle.
        pause.effect_off = Sprite("effect_off", pause.effect_on.transform);
        pause.bgsound_on = Sprite("bgsound_on", t);
        pause.bgsound_off = Sprite("bgsound_off", pause.bgsound_on.transform);

        OptionPop option = MakePopup<OptionPop>(pm, OptionPopup, "OptionPop");
        t = option.transform;
        option.title = Label("title", t);
        option.userID = Label("userID", t);
        option.nitification = Label("nitification", t);
        option.notification = Label("notification", t);
        option.howtoplay = Label("howtoplay", t);
        option.support = Label("support", t);
        option.language_label = Label("language_label", t);
        option.PrivacyPolicyLabel = Label("PrivacyPolicyLabel", t);
        option.TermsofServiceLabel = Label("TermsofServiceLabel", t);
        option.FaceBookLabel = Label("FaceBookLabel", t);
        // These two are the only option labels given a localization index, so GetComponent finds
        // the TextLocalization that Label has just added.
        option.SaveLocalization = Label("SaveLabel", t, 192).GetComponent<TextLocalization>();
        option.LoadLocalization = Label("LoadLabel", t, 193).GetComponent<TextLocalization>();
        option.effect_off = Sprite("effect_off", Sprite("effect_on", t).transform);
        option.bgsound_off = Sprite("bgsound_off", Sprite("bgsound_on", t).transform);
        option.chkbox = Sprite("chkbox", t);
        // The check mark is a child of its box and starts hidden.
        option.chkeckon = Sprite("chkeckon", option.chkbox.transform);
        option.chkeckon.gameObject.SetActive(false);
        option.Cp_Obj = Make("Cp_Obj", t);
        option.lb_InputField = Label("lb_InputField", option.Cp_Obj.transform);
        // One shared font list goes to every label in the option popup. The true argument is
        // needed because MakePopup left the popup inactive; without it, no label would be found.
        List<UIFont> fonts = new List<UIFont> { Make<UIFont>("Font_English", t), Make<UIFont>("Font_Korean", t) };
        foreach (UILabel label in option.GetComponentsInChildren<UILabel>(true))
        {
            label.gameObject.AddComponent<FontManager>().fonts = fonts;
        }

        MissionRewardPop mission = MakePopup<MissionRewardPop>(pm, MissionRewardPopup, "MissionRewardPop");
        t = mission.transform;
        mission.titletxt = Label("titletxt", t);
        mission.getbutton = Label("getbutton", t);
        mission.goldtxt = Label("goldtxt", t);
        mission.List_ItemSprite = new List<UISprite> { Sprite("item0", t), Sprite("item1", t) };

        MyBestTruckPop truck = MakePopup<MyBestTruckPop>(pm, MyBestTruckPopup, "MyBestTruckPop");
        t = truck.transform;
        truck.titletxt = Label("titletxt", t, 124);
        truck.mybesttruck = Sprite("mybesttruck", t);
        truck.MyTruck = Make<CarPortTruck>("MyTruck", t);
        truck.truckinfobg = Sprite("truckinfobg", t);
        truck.infotxtlist = new List<string>();
        // Builds info1 to info4, where info(i+1) holds i+1 labels: info1 has infotxt0, and info4
        // has infotxt0 to infotxt3. Each starts hidden.
        for (int i = 0; i < 4; i++)
        {
            GameObject info = Make("info" + (i + 1), truck.truckinfobg.transform);
            truckinfotxt lines = info.AddComponent<truckinfotxt>();
            for (int j = 0; j <= i; j++)
            {
                lines.infotxt.Add(Label("infotxt" + j, info.transform));
            }
            info.SetActive(false);
            truck.infolist.Add(info);
        }
        truck.okbtn = Sprite("okbtn", t).gameObject;

        NoticePop notice = MakePopup<NoticePop>(pm, NoticePopup, "NoticePop");
        notice.title_txt = Label("title_txt", notice.transform);
        notice.notice_txt = Label("notice_txt", notice.transform);

        // popups without a class of their own: a title and a close button
        Label("title", MakePopup<NormalPop>(pm, HowToPlayPopup, "HowToPlayPop").transform, 21);
        // GoldBoxPop and StarGatePop get no title label.
        MakePopup<NormalPop>(pm, GoldBoxPopup, "GoldBoxPop");
        MakePopup<NormalPop>(pm, StarGatePopup, "StarGatePop");
        Label("title", MakePopup<NormalPop>(pm, LanguagePopup, "LanguagePop").transform, 184);
        Label("title", MakePopup<NormalPop>(pm, TermsPopup, "TermsPop").transform, 240);
        Label("title", MakePopup<NormalPop>(pm, PrivacyPopup, "PrivacyPop").transform, 239);

        // The map's buttons go on worldUI; the pause button goes on the match UI.
        Button("OptionButton", worldUI, OptionPopup);
        Button("MissionButton", worldUI, MissionRewardPopup);
        Button("MyBestTruckButton", worldUI, MyBestTruckPopup);
        Button("PauseButton", matchUI, PausePopup);
        return pm;
    }

    // The open popups, the top one marked.
    static IEnumerable<string> ShowPopups()
    {
        // Nothing is listed while INSTANCE is null.
        if (Popup_Manager.INSTANCE == null)
        {
            yield break;
        }
        // Walks the slots in index order. Null padding slots and closed popups are skipped, and
        // activeSelf reads only the popup's own flag.
        foreach (GameObject pop in Popup_Manager.INSTANCE.popup_list)
        {
            if (pop != null && pop.activeSelf)
            {
                yield return "popup  " + pop.name + (pop == Popup_Manager.INSTANCE.TopPopup() ? " (top)" : "");
            }
        }
    }
}
