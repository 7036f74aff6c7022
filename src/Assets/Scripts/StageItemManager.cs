/*
 * Builds and runs a world map of stages laid out along motion paths, one path per map part. Start
 * counts the stage points on each path. Init turns the saved part and stage into one 0-based
 * global stage index, and StageSetting spawns a StageItem for each stage with its gold box, star
 * gate, stars and mission sprite. After a level, GoldBoxAchive, NextStageMove or DirNextStage
 * advance progress: moveCharacter animates the character to the next stage, saves part and stage,
 * and starts the next game. Coroutines show only the map parts near the camera and toggle a marker
 * when the character is far off screen. Start must run before Init, because Init and StageSetting
 * read StageCount.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class StageItemManager : MonoBehaviour
{
    /// <summary>
    /// Part index copied from CurrentPart whenever a level is launched by NextStagePlay or
    /// DirNextStage.
    /// </summary>
    public int nowPart;
    public StageItem StageItem;
    public GameObject Character;

    public float speed;

    public GameObject worldmap;
    public UIPanel panel;

    public GameObject[] part;
    public MotionPath TestPath;
    public int Gold;
    public int NeedStar;
    public int NowStar;
    public bool goldboxchk    = false;
    public bool nextplaychk   = false;
    public int rewardstar     = 0;
    /// <summary>
    /// TotalStage index of the stage that was last launched; StageStarSetting and DirNextStage
    /// write stars to that item.
    /// </summary>
    public int nowplaystage;
    public bool stageclickchk = false;
    public bool carportclick= false;
    public GameObject nowworldpostion;

    public bool stagestarchange = false;

    public bool laststagechk    = false;

    public bool charactermovechk = false;

    /// <summary>
    /// Set in Awake, so the last instance to wake replaces any earlier one.
    /// </summary>
    public static StageItemManager Instance;
    public GameManager m_GameMgr;

    /// <summary>
    /// GoldBoxStage and GateWayStage only hold items at or past the current stage as of the last
    /// StageSetting run. TotalStage holds every spawned item in creation order, so
    /// TotalStage[n].StageNumber equals n, and later code indexes it by global stage number.
    /// </summary>
    private List<StageItem> GoldBoxStage    = new List<StageItem>();
    private List<StageItem> GateWayStage    = new List<StageItem>();
    private List<StageItem> TotalStage      = new List<StageItem>();

    public MotionPath[] motionPath;
    /// <summary>
    /// StageCount[i] is the number of control points on motionPath[i] whose z is 0.
    /// </summary>
    public int[] StageCount;

    /// <summary>
    /// Sum of StageCount minus one per path.
    /// </summary>
    public int MaxStage;
    public int CurrentPart;
    public int CurrentStage;
    /// <summary>
    /// 0-based global index of the current stage across all parts; tables, saved star data and
    /// GameStart use the 1-based number TotalnowStage + 1.
    /// </summary>
    public int TotalnowStage;

    public bool playExitchk = false;



    public ParticleSystem arrivedeffect;

    void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        StageCount = new int[motionPath.Length];
        MaxStage = 0;

        for (int i = 0; i < motionPath.Length; i++)
        {
            // Sized to every control point, but only the first StageCount[i] entries are filled;
            // entry k holds the control point index of the k-th stage point.
            motionPath[i].stageindex = new int[motionPath[i].controlPoints.Length];

            for (int z = 0; z < motionPath[i].controlPoints.Length; z++)
            {
                // A z of 0 marks a stage point; other control points only shape the curve.
                if (motionPath[i].controlPoints[z].z == 0)
                {
                    motionPath[i].stageindex[StageCount[i]] = z;

                    StageCount[i]++;
                    MaxStage++;
                }
            }
        }

        // Each path loses one stage here, matching StageSetting, which skips a stage point that is
        // the path's last control point. Example: counts of 5 and 4 give 9 - 2 = 7.
        MaxStage -= motionPath.Length;
    }

    public void Init()
    {
        m_GameMgr = GameManager.Instance;

        CurrentPart = m_GameMgr.m_GameData.CurrentPart;
        CurrentStage = m_GameMgr.m_GameData.CurrentStage;

        TotalnowStage = 0;

        // Each earlier part adds StageCount - 1 stages. Example: StageCount {5, 4}, CurrentPart 1,
        // CurrentStage 2 gives 4 + 2 = 6.
        for (int i = 0; i < motionPath.Length; i++)
        {
            if (CurrentPart > i)
                TotalnowStage += StageCount[i] - 1;
        }

        TotalnowStage += CurrentStage;

        Debug.Log("MaxStage:::::::::::::" + MaxStage);
        Debug.Log("TotalnowStage:::::::::::::" + TotalnowStage);

        // Clears the arrival effect that moveCharacter may have left showing.
        arrivedeffect.Stop();
        arrivedeffect.gameObject.SetActive(false);
        stagestarchange = false;
        
        playExitchk = false;

        StageSetting();
    }

    public void StageSetting()
    {
        // A negative part skips the rebuild and leaves the earlier items in place.
        if (CurrentPart < 0) return;

        GoldBoxStage.Clear();
        GateWayStage.Clear();

        // Items from an earlier call are destroyed first, so calling again does not duplicate
        // stages.
        for (int i = 0; i < TotalStage.Count; i++)
        {
            Destroy(TotalStage[i].gameObject);
        }

        TotalStage.Clear();

        string spritestr = string.Empty;

        int stagecount              = 0;
        bool nextstage              = false;

        for (int a = 0; a < motionPath.Length; a++)
        {
            for (int i = 0; i < motionPath[a].controlPoints.Length; i++)
            {
                if (StageCount[a] <= 0) break;

                // The last control point gets no item even when its z is 0, so each part shows
                // StageCount - 1 items.
                if (motionPath[a].controlPoints[i].z == 0 && i < motionPath[a].controlPoints.Length - 1)//index가0일때/제일마지막때체크
                {
                    StageItem target = Instantiate(StageItem);
                    target.theme                = a;
                    target.transform.parent     = part[a].transform;
                    
                    // Control points are in the path's local space, so the path's own offset is
                    // added to put the item under part[a].
                    target.gameObject.transform.localPosition = motionPath[a].controlPoints[i] + motionPath[a].transform.localPosition;
                    target.StageNumber      = stagecount;
                    target.stagePart        = a;
                    target.StageNumberSetting();
                    spritestr = string.Empty;
                    
                    // Only the current stage and later stages get gold boxes and star gates.
                    if (target.StageNumber >= TotalnowStage)
                    {
                        // Table stage numbers are 1-based, hence the + 1. No gold boxes are
                        // attached while the current stage is the final one, which is when
                        // TotalnowStage + 1 equals MaxStage.
                        if (Singleton<TableDataManager>.Instance.m_GoldBoxStage.Find(r => r.stage == target.StageNumber + 1) != null
                            && MaxStage != TotalnowStage + 1)
                        {
                            target.gold = Singleton<TableDataManager>.Instance.m_GoldBoxStage.Find(r => r.stage == target.StageNumber + 1).gold;
                            target.GoldBoxSetting();
                            GoldBoxStage.Add(target);
                        }

                        if (Singleton<TableDataManager>.Instance.m_GateWay.Find(r => r.stage == target.StageNumber + 1) != null)
                        {
                            target.NeedStar = Singleton<TableDataManager>.Instance.m_GateWay.Find(r => r.stage == target.StageNumber + 1).needstar;
                            GateWayStage.Add(target);
                        }

                        nextstage = false;

                        // Stages past the current one count as not yet reached; they get no stars
                        // and take a "g"-prefixed sprite name.
                        if (target.StageNumber > TotalnowStage)
                        {
                            nextstage = true;

                            // The dictionary key is the 1-based stage number as a string. A
                            // missing key throws, so every spawned stage needs an entry.
                            switch (GameManager.Instance.m_WorldData.m_DicMissionType[(target.StageNumber + 1).ToString()])
                            {
                                case MissionType.OrderN:
                                case MissionType.OrderS:
                                    spritestr = "g0";
                                    break;
                                case MissionType.Wafer:
                                    spritestr = "g1";
                                    break;
                                case MissionType.Food:
                                    spritestr = "g2";
                                    break;
                                case MissionType.Bear:
                                    spritestr = "g3";
                                    break;
                                case MissionType.IceCream:
                                    spritestr = "g4";
                                    break;
                                case MissionType.Jam:
                                    spritestr = "g5";
                                    break;
                                case MissionType.Stele:
                                    spritestr = "g6";
                                    break;
                            }

                            spritestr = "g0";
                        }

                        
                    }

                    // The current stage and cleared stages show their best saved star count and a
                    // "button"-prefixed sprite chosen by mission type.
                    if (!nextstage)
                    {
                        if (GameManager.Instance.m_GameData.SSD_GetData(target.StageNumber + 1).BestStartCnt > 0)
                        {
                            target.stagestarsetting(GameManager.Instance.m_GameData.SSD_GetData(target.StageNumber + 1).BestStartCnt);
                        }

                        switch (GameManager.Instance.m_WorldData.m_DicMissionType[(target.StageNumber + 1).ToString()])
                        {
                            case MissionType.OrderN:
                            case MissionType.OrderS:
                                spritestr = "button0";
                                break;
                            case MissionType.Wafer:
                                spritestr = "button1";
                                break;
                            case MissionType.Food:
                                spritestr = "button2";
                                break;
                            case MissionType.Bear:
                                spritestr = "button3";
                                break;
                            case MissionType.IceCream:
                                spritestr = "button4";
                                break;
                            case MissionType.Jam:
                                spritestr = "button5";
                                break;
                            case MissionType.Stele:
                                spritestr = "button6";
                                break;
                        }
                    }

                    target.BGSetting(spritestr);

                    target.transform.localScale = Vector3.one;
                    target.gameObject.SetActive(true);
                    TotalStage.Add(target);

                    stagecount++;
                }
            }
        }

        // Second pass: if the current stage is the last playable one of a part and already has
        // stars, progress rolls into the next part.
        for (int i = 0; i < TotalStage.Count; i++)
        {
            if (TotalnowStage == TotalStage[i].StageNumber)
            {
                // Example: StageCount[CurrentPart] = 5 gives playable stages 0 to 3; CurrentStage
                // 3 gives 4 >= 4, so the roll-over happens. It is skipped in the final part.
                if (TotalStage[i].acquiredStar > 0 && CurrentPart < motionPath.Length - 1 && CurrentStage + 1 >= StageCount[CurrentPart] - 1)
                {
                    TotalnowStage++;
                    // CurrentStageSetting moves to stage 0 of the next part and places the
                    // character at item TotalnowStage.
                    CurrentStageSetting();

                    switch (GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()])
                    {
                        case MissionType.OrderN:
                        case MissionType.OrderS:
                            spritestr = "button0";
                            break;
                        case MissionType.Wafer:
                            spritestr = "button1";
                            break;
                        case MissionType.Food:
                            spritestr = "button2";
                            break;
                        case MissionType.Bear:
                            spritestr = "button3";
                            break;
                        case MissionType.IceCream:
                            spritestr = "button4";
                            break;
                        case MissionType.Jam:
                            spritestr = "button5";
                            break;
                        case MissionType.Stele:
                            spritestr = "button6";
                            break;
                    }

                    // The newly current item gets the unlocked sprite, if one exists.
                    if(i+1 < TotalStage.Count)
                        TotalStage[i + 1].BGSetting(spritestr);


                    // Part and stage are saved under these exact keys, and the same keys are used
                    // everywhere in this class.
                    SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
                    SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);
                }
            }
        }
    }

    /// <summary>
    /// Called when the map is shown. Right after a new clear, with play not exited, the part
    /// display runs once and the off-screen marker loop is not started. Otherwise both loop every
    /// 0.2 s until OnDisable stops them.
    /// </summary>
    public void EnterWorldMap()
    {
        WorldMapUI.instance.mytruckpostion.gameObject.SetActive(false);
        arrivedeffect.gameObject.SetActive(false);
        arrivedeffect.Stop();

        laststageitemhck();

        if (GameManager.Instance.newstageclear)
        {
            if (!playExitchk) StartCoroutine(PartSetting(false));

            else
            {
                StartCoroutine(PartSetting(true));
                StartCoroutine(mytruckpostionsetting());
            }
        }

        else
        {
            StartCoroutine(PartSetting(true));
            StartCoroutine(mytruckpostionsetting());
        }
    }

    /// <summary>
    /// Example: with MaxStage 7, laststagechk becomes true once TotalnowStage reaches 6, and
    /// NextStageMove then does nothing.
    /// </summary>
    public void laststageitemhck()
    {
        laststagechk = false;

        if (MaxStage - 1 <= TotalnowStage)
        {
            laststagechk = true;
        }
    }

    IEnumerator PartSetting(bool loop = true)
    {
        while (true)
        {
            int cameraPart = 0;


            // Finds the last part whose y is below the camera. The scan stops at the first part
            // that is not, so parts are expected in ascending y. If the camera is below every
            // part, part 0 is used.
            for (int i = 0; i < part.Length; i++)
            {
                if (GameManager.Instance.WorldCamera.transform.localPosition.y > part[i].transform.localPosition.y)
                {
                    cameraPart = i;
                }

                else break;
            }

            for (int i = 0; i < part.Length; i++)
            {
                // Keeps the camera's part and its two neighbours active and hides every other
                // part.
                if(i == cameraPart || i == cameraPart - 1 || i == cameraPart + 1)
                {
                    part[i].SetActive(true);
                }

                else
                {
                    part[i].SetActive(false);
                }
            }

            // With loop false, the body runs once; otherwise it repeats every 0.2 s.
            if (loop)
            {
                yield return new WaitForSeconds(.2f);
            }

            else
            {
                yield break;
            }
        }
    }

    IEnumerator mytruckpostionsetting()
    {
        while (true)
        {
            // Shows the marker when the character and the camera are more than 600 local units
            // apart vertically.
            if (Mathf.Abs(Character.transform.localPosition.y - GameManager.Instance.WorldCamera.transform.localPosition.y) > 600f)
            {
                WorldMapUI.instance.mytruckpostion.gameObject.SetActive(true);
            }

            else
            {
                WorldMapUI.instance.mytruckpostion.gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(.2f);
        }
    }

    public void MyBestFoodTruckSetting()
    {

    }

    /// <summary>
    /// Snaps the character and camera to the current stage without animation, then refreshes part
    /// visibility once.
    /// </summary>
    public void returnmypostion()
    {
        float length        = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage]);

        // Relies on TotalStage being indexed by global stage number.
        Vector3 pos = TotalStage[TotalnowStage].transform.position;

        Character.gameObject.SetActive(true);
        // Right after a clear, the character sits higher above the item (0.23 instead of 0.15).
        if (GameManager.Instance.newstageclear)
        {
            pos += new Vector3(.02f, 0.23f, 0);
        }

        else
        {
            pos += new Vector3(.02f, 0.15f, 0);
        }

        Character.transform.position    = pos;

        // The map root is reset to the origin, so the camera position set below is absolute.
        worldmap.transform.position = Vector3.zero;

        float maxheigth = Character.transform.position.y + .2f;
        float minheigth = Character.transform.localPosition.y;
        // The first four stages of part 0 keep a fixed camera at y -0.2 instead of following the
        // character.
        if (CurrentPart == 0 && CurrentStage < 4)
        {
            GameManager.Instance.WorldCamera.transform.position = new Vector3(0, -.2f, 0);
        }

        else
        {
            GameManager.Instance.WorldCamera.transform.position = new Vector3(0, maxheigth, 0);
        }

        StartCoroutine(PartSetting(false));
    }

    /// <summary>
    /// Same placement as returnmypostion, but skipped while a stage or carport click is pending,
    /// and it does not refresh part visibility.
    /// </summary>
    public void MyPostionSetting()
    {
        if (stageclickchk == false && carportclick == false)
        {
            Vector3 pos = TotalStage[TotalnowStage].transform.position;

            Character.gameObject.SetActive(true);

            if (GameManager.Instance.newstageclear)
            {
                pos += new Vector3(.005f, 0.23f, 0);
            }

            else
            {
                pos += new Vector3(.005f, 0.15f, 0);
            }

            Character.transform.position = pos;

            worldmap.transform.position = Vector3.zero;

            float maxheigth = Character.transform.position.y + .2f;
            float minheigth = Character.transform.localPosition.y;

            if (CurrentPart == 0 && CurrentStage < 4)
            {
                GameManager.Instance.WorldCamera.transform.position = new Vector3(0, -.2f, 0);
            }

            else
            {
                // Outside the opening stages, the camera only follows when a next level is queued
                // or the played stage is the current one.
                if (nextplaychk || nowplaystage == TotalnowStage)
                    GameManager.Instance.WorldCamera.transform.position = new Vector3(0, maxheigth, 0);
            }
        }

        // Runs even when placement was skipped, so a carport click only blocks one call.
        carportclick = false;
        arrivedeffect.gameObject.SetActive(false);
        arrivedeffect.Stop();
    }

    /// <summary>
    /// Polls the camera height every 0.2 s and hands it to partdisplay.
    /// </summary>
    IEnumerator WorldMapPostionchk()
    {
        while (true)
        {
            yield return new WaitForSeconds(.2f);

            partdisplay(GameManager.Instance.WorldCamera.transform.localPosition.y);
        }
    }

    /// <summary>
    /// Shows the part whose y band contains pos, then activates nearby parts within 1000 units.
    /// </summary>
    public void partdisplay(float pos)
    {
        // In the last part, only that part is switched on, and the other parts keep their state.
        if (CurrentPart == part.Length - 1)
        {
            part[CurrentPart].SetActive(true);
            return;
        }

        for (int i = 0; i < part.Length; i++)
        {
            if (i + 1 < part.Length)
            {
                // Part i is kept when pos lies between its y and the next part's y. The last part
                // never matches here, so the first loop always hides it.
                if (pos >= part[i].transform.localPosition.y
                && pos <= part[i + 1].transform.localPosition.y)
                {
                    if (!part[i].activeSelf)
                    {
                        part[i].SetActive(true);
                    }
                    continue;
                }
            }

            part[i].SetActive(false);
        }

        // A camera below zero still shows part 0.
        if (pos < 0f)
        {
            part[0].SetActive(true);
        }

        for (int i = 0; i < part.Length; i++)
        {
            if (part[i].activeSelf)
            {
                if (i + 1 < part.Length)
                {
                    // Example: parts at y 0, 800 and 1600 with pos 500 leave part 0 active; 1500
                    // >= 800 activates part 1, and 1500 < 1600 leaves part 2 hidden. A part
                    // activated here is seen as active when the loop reaches it, so this can chain
                    // upward.
                    if (pos + 1000f >= part[i + 1].transform.localPosition.y)
                    {
                        if (!part[i + 1].activeSelf)
                        {
                            part[i + 1].SetActive(true);
                        }
                    }
                }

                if (i > 0)
                {
                    // The previous part is shown only when pos - 1000 lies above its y and at or
                    // below the current part's y.
                    if (pos - 1000f > part[i - 1].transform.localPosition.y)
                    {
                        if (pos - 1000f <= part[i].transform.localPosition.y)
                        {
                            if (!part[i - 1].activeSelf)
                            {
                                part[i - 1].SetActive(true);
                            }
                        }
                    }
                }
            }
        }
    }

    public void CloudSetting()
    {


    }

    void MyDirSetting()
    {
        

    }

    /// <summary>
    /// Returns false, and pushes the popup at index 11, when the next stage is a gate that needs
    /// more stars than the player has. A missing gate or the final stage passes.
    /// </summary>
    public bool GateWayChk()
    {
        bool chk = true;

        int nextstage = TotalnowStage + 1;
        if (nextstage < MaxStage && GateWayStage.Find(r => r.StageNumber == nextstage) != null)
        {
            // Also stores the gate's requirement in the public NeedStar field.
            NeedStar = GateWayStage.Find(r => r.StageNumber == nextstage).NeedStar;
       
            if (NeedStar > GameManager.Instance.m_GameData.MyStar)
            {
                Popup_Manager.INSTANCE.popup_index = 11;
                Popup_Manager.INSTANCE.Popup_Push();
                chk = false;
            }
        }

        return chk;
    }

    public void StageStarSetting(int cnt)
    {
        TotalStage[nowplaystage].aquiredStarSetting(cnt);
    }

    /// <summary>
    /// If the current stage has a gold box, stores its gold, sets goldboxchk and plays the opening
    /// animation. Otherwise, with a next level queued and no rating or free popup showing, it moves
    /// on at once.
    /// </summary>
    public void GoldBoxAchive()
    {
        for (int i = 0; i < GoldBoxStage.Count; i++)
        {
            if (GoldBoxStage[i].StageNumber == TotalnowStage)
            {
                Gold = GoldBoxStage[i].gold;
                goldboxchk = true;

                GoldBoxStage[i].cgoldbox.openAniSetting();
            }
        }

        // This method only sets goldboxchk and never clears it, so once it is true here, the auto
        // move is skipped.
        if (!goldboxchk && nextplaychk && GameManager.Instance.m_ratepopchk == false && Popup_Manager.INSTANCE.addfree_popupchk == false)
        {
            NextStageMove();
        }
    }

    public void NextStageMove()
    {
        if (laststagechk) return;

        // When the gate blocks, progress is still saved so the current stage persists.
        if (GateWayChk())
        {
            CharactermoveStart();
        }

        else
        {
            SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
            SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);
        }
    }

    public void CharactermoveStart()
    {
        StartCoroutine(moveCharacter());
    }

    /// <summary>
    /// Animates the character from the current stage point to the next one on the current path,
    /// then advances progress and usually launches the next level. Requires CurrentStage + 1 to be
    /// a filled stageindex entry.
    /// </summary>
    IEnumerator moveCharacter()
    {
        if (!motionPath[CurrentPart].IsRebuild)
        {
            motionPath[CurrentPart].Rebuild();
        }

        // Touch input stays off for the whole move and is restored at the end.
        GameManager.Instance.m_isTouch = false;

        float stepSize = 1f / (StageCount[CurrentPart] - 1);
        float dur = 1f;
        float time = 0f;
        float tVal = 0f;

        // Stage points are converted to normalized path positions so the move can interpolate
        // between them.
        float currentlength = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage]);
        float nextlength    = motionPath[CurrentPart].GetNormalizedUV(motionPath[CurrentPart].stageindex[CurrentStage + 1]);

        float tDelta        = nextlength - currentlength;
        
        Debug.Log("CurrentStage::::::::::::::::::::::" + CurrentStage);

        Vector3 pos1        = motionPath[CurrentPart].PointOnNormalizedPath(currentlength);
        Character.transform.position = pos1;

        yield return new WaitForSeconds(.2f);

        while (time < dur)
        {
            // Each frame adds deltaTime plus 0.02 to time. At 60 fps that is about 0.037 per
            // frame, so the 1 s duration finishes in about 27 frames, and always in fewer than 50.
            time += Time.deltaTime + 0.02f;
            tVal = currentlength + (tDelta) * time / dur;

            Vector3 pos = motionPath[CurrentPart].PointOnNormalizedPath(tVal);

            Character.transform.position = pos;

            yield return null;
        }

        // The counters advance only after the move, so the sprite lookup below uses the new stage.
        CurrentStage++;
        TotalnowStage++;
        
        string spritestr = string.Empty;
        switch (GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()])
        {
            case MissionType.OrderN:
            case MissionType.OrderS:
                spritestr = "button0";
                break;
            case MissionType.Wafer:
                spritestr = "button1";
                break;
            case MissionType.Food:
                spritestr = "button2";
                break;
            case MissionType.Bear:
                spritestr = "button3";
                break;
            case MissionType.IceCream:
                spritestr = "button4";
                break;
            case MissionType.Jam:
                spritestr = "button5";
                break;
            case MissionType.Stele:
                spritestr = "button6";
                break;
        }

        // The newly reached item gets its unlocked button sprite.
        TotalStage[TotalnowStage].BGSetting(spritestr);

        // Plays the arrival effect 10 units below the character, along with a sound, for 0.7 s.
        arrivedeffect.transform.localPosition = Character.transform.localPosition + new Vector3(0, -10f, 0f);
        Singleton<SoundManager>.Instance.PlayEffect("5m", false, 1f);
        arrivedeffect.gameObject.SetActive(true);
        arrivedeffect.Play();

        yield return new WaitForSeconds(.7f);

        arrivedeffect.gameObject.SetActive(false);
        arrivedeffect.Stop();

        // Same offset returnmypostion uses when there is no new clear, so the character ends where
        // a later snap would put it.
        Character.transform.position += new Vector3(.02f, 0.15f, 0);

        // Reaching the path's last stage point rolls over to stage 0 of the next part.
        if (CurrentStage >= StageCount[CurrentPart] - 1)
        {
            CurrentStageSetting();
        }

        GameManager.Instance.newstageclear = false;
        nextplaychk = false;

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);

        // If the player exited play, the next level is not started automatically.
        if (!playExitchk) NextStagePlay();

        GameManager.Instance.playquitchk = false;
        playExitchk = false;
        GameManager.Instance.m_isTouch = true;
    }

    /// <summary>
    /// Marks a next level as queued and launches the current stage using its 1-based number.
    /// </summary>
    public void NextStagePlay()
    {
        nextplaychk = true;
        GameManager.Instance.playquitchk = false;
        Instance.nowPart = Instance.CurrentPart;
        Instance.nowplaystage = Instance.TotalnowStage;
        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        GameManager.Instance.GameStart(Instance.TotalnowStage + 1);
    }

    /// <summary>
    /// Moves progress to the first stage of the next part without changing TotalnowStage, because
    /// Init and StageSetting count each part as StageCount - 1 stages.
    /// </summary>
    public void CurrentStageSetting()
    {
        CurrentPart++;
        CurrentStage = 0;

        Vector3 pos     = TotalStage[TotalnowStage].transform.position;

        Character.transform.position    = pos;

        MyDirSetting();
    }

    /// <summary>
    /// Stops the looping map coroutines and any running move, so the marker and part loops do not
    /// outlive the map.
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }
    
    /// <summary>
    /// Skips the movement animation. It writes rewardstar to the played item, credits and saves any
    /// gold box at the current stage, advances progress like moveCharacter, and starts the next
    /// level directly without calling SetGameState.
    /// </summary>
    public void DirNextStage()
    {
        TotalStage[nowplaystage].DirachiveStarSetting(rewardstar);

        for (int i = 0; i < GoldBoxStage.Count; i++)
        {
            if (GoldBoxStage[i].StageNumber == TotalnowStage)
            {
                Gold = GoldBoxStage[i].gold;
     
                // Gold is added before TotalnowStage advances, so the box paid out belongs to the
                // stage just played.
                GameManager.Instance.m_GameData.MyGold += Gold;
                GoldBoxStage[i].cgoldbox.gameObject.SetActive(false);

                SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
            }
        }

        CurrentStage++;
        TotalnowStage++;
		
        string spritestr = string.Empty;
        switch (GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()])
        {
            case MissionType.OrderN:
            case MissionType.OrderS:
                spritestr = "button0";
                break;
            case MissionType.Wafer:
                spritestr = "button1";
                break;
            case MissionType.Food:
                spritestr = "button2";
                break;
            case MissionType.Bear:
                spritestr = "button3";
                break;
            case MissionType.IceCream:
                spritestr = "button4";
                break;
            case MissionType.Jam:
                spritestr = "button5";
                break;
            case MissionType.Stele:
                spritestr = "button6";
                break;
        }

        TotalStage[TotalnowStage].BGSetting(spritestr);

        // Same part roll-over rule as in moveCharacter.
        if (CurrentStage >= StageCount[CurrentPart] - 1)
        {
            CurrentStageSetting();
        }

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);

        nextplaychk = true;
        GameManager.Instance.playquitchk = false; 
        Instance.nowPart = Instance.CurrentPart;
        Instance.nowplaystage = Instance.TotalnowStage;
        // Stage numbers passed to GameStart are 1-based.
        GameManager.Instance.GameStart(Instance.TotalnowStage + 1);
    }
}
