/*
 * Implements a colored board piece that counts what it eats and, once full, can be tapped and sent
 * hopping onto another cell. Awake groups the eat and fly frame sets by color. Animation_Eat plays
 * a one-shot eat clip, and Update runs FullCheck once that clip's animator is disabled, switching
 * to the full look at MaxEatCnt. The selection lives in the static m_BrustJellyMon and the static
 * JellyMon_Fly flag, so at most one JellyMon is selected or in flight at a time. OnMouseUp selects
 * a piece, then the static JellyMonDrop tweens it to the chosen cell and regenerates it there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class JellyMon : Item
{

    public List<Sprite> List_EatSprite_1;
    public List<Sprite> List_EatSprite_2;
    public List<Sprite> List_EatSprite_3;
    public List<Sprite> List_EatSprite_4;
    public List<Sprite> List_EatSprite_5;
    public List<Sprite> List_EatSprite_6;

    public List<Sprite> List_FullEatSprite;
    public List<Sprite> List_FlySprite_1;
    public List<Sprite> List_FlySprite_2;
    public List<Sprite> List_FlySprite_3;
    public List<Sprite> List_FlySprite_4;
    public List<Sprite> List_FlySprite_5;
    public List<Sprite> List_FlySprite_6;

    /// <summary>
    /// Index i holds the frames for the color whose integer value is i + 1; Awake fills both lists
    /// in the order of the six serialized fields.
    /// </summary>
    List<List<Sprite>> List_EatAnim = new List<List<Sprite>>();
    List<List<Sprite>> List_FlyAnim = new List<List<Sprite>>();
    UI2DSpriteAnimation SpriteAnim;

    public bool m_IsFull
    {
        get
        {
            // Full at 11 eats or more: an m_EatCnt of 10 is not full, 11 is.
            if (m_EatCnt >= MaxEatCnt)
                return true;
            else
                return false;
        }
    }

    ParticleSystem TouchEffect;
    const int MaxEatCnt = 11;

    /// <summary>
    /// Shared by all instances: the JellyMon currently selected for a drop, or null when none is.
    /// JellyMonDrop dereferences it, so it must be set first.
    /// </summary>
    public static JellyMon m_BrustJellyMon;
    public int m_EatCnt;
    /// <summary>
    /// True from the start of a drop tween until its OnComplete, which blocks new taps and drops
    /// meanwhile.
    /// </summary>
    public static bool JellyMon_Fly;

    public override void Awake()
    {
        base.Awake();

        List_EatAnim.Add(List_EatSprite_1);
        List_EatAnim.Add(List_EatSprite_2);
        List_EatAnim.Add(List_EatSprite_3);
        List_EatAnim.Add(List_EatSprite_4);
        List_EatAnim.Add(List_EatSprite_5);
        List_EatAnim.Add(List_EatSprite_6);

        List_FlyAnim.Add(List_FlySprite_1);
        List_FlyAnim.Add(List_FlySprite_2);
        List_FlyAnim.Add(List_FlySprite_3);
        List_FlyAnim.Add(List_FlySprite_4);
        List_FlyAnim.Add(List_FlySprite_5);
        List_FlyAnim.Add(List_FlySprite_6);

        SpriteAnim = GetComponentInChildren<UI2DSpriteAnimation>();
        // Passing true also finds the touch effect while its object is inactive, which it stays
        // until the piece becomes full.
        TouchEffect = GetComponentInChildren<ParticleSystem>(true);
    }

    public override void Init(Board board, ItemType type, ColorType color, int val = 0, bool copy = false)
    {
        m_EatCnt = 0;
        base.Init(board, type, color, val);
        // Because the selection is static, initializing any JellyMon cancels whichever one was
        // selected.
        m_BrustJellyMon = null;
        TouchEffect.gameObject.SetActive(false);
    }

    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        StartCoroutine(CoroutineBrust(Complete));
    }

    public override void SetSprite(int index)
    {
        if (m_IsFull)
        {
            // When full, the index chooses from List_FullEatSprite; the eat animation frames below
            // are set by the same index either way.
            m_SpriteRender.sprite = List_FullEatSprite[index];
        }
        else
        {
            base.SetSprite(index);
        }
        SpriteAnim.frames = List_EatAnim[index].ToArray();
    }

    public IEnumerator CoroutineBrust(System.Action Complete)
    {
        yield return null;
    }

    public void Animation_Eat()
    {
        EatAnim = true;
        // A color with integer value 2 plays List_EatSprite_2 (list index 1); only values 1 to 6
        // fall inside the six-entry list.
        SpriteAnim.frames = List_EatAnim[(int)m_Color - 1].ToArray();
        // Non-looping, so the clip ends and Update can detect it.
        SpriteAnim.loop = false;
        SpriteAnim.ResetToBeginning();
        SpriteAnim.Play();
        Singleton<SoundManager>.Instance.PlayEffect("jellymon_eat");
    }

    public void Animation_Fly()
    {
        SpriteAnim.frames = List_FlyAnim[(int)m_Color - 1].ToArray();
        SpriteAnim.loop = true;
        SpriteAnim.ResetToBeginning();
        SpriteAnim.Play();
    }

    public void Animation_Stop()
    {
        SpriteAnim.Pause();
    }

    /// <summary>
    /// Starts true, so the first Update that sees the animator disabled also runs FullCheck, even
    /// if no eat clip was played.
    /// </summary>
    bool EatAnim = true;
    public void Update()
    {
        // Runs once per eat clip, because the flag is cleared before FullCheck and only
        // Animation_Eat sets it again.
        if (EatAnim && !SpriteAnim.enabled)
        {
            EatAnim = false;
            FullCheck();
        }
    }

    public void EatCount()
    {
        m_EatCnt++;
    }

    public void FullCheck()
    {
        if (m_EatCnt >= MaxEatCnt)
        {
            SetFullSprite();
        }
    }

    /// <summary>
    /// Restores a saved eat count and shows the full state at once if that count already reaches
    /// the threshold.
    /// </summary>
    public void CopyJellyMon(int eatcnt)
    {
        m_EatCnt = eatcnt;
        FullCheck();
    }

    public void SetFullSprite()
    {
        SetColor(m_Color);
        // The touch effect marks the piece as ready to tap; JellyMonDrop hides it again on
        // take-off.
        TouchEffect.gameObject.SetActive(true);

        // firstFullJellyMon is static, so once cleared it stays false for every later JellyMon.
        if (firstFullJellyMon)
        {
            if (m_MatchMgr.m_StageIndex == 323)
            {
                firstFullJellyMon = false;
                StartCoroutine(Co_Tutorial_323_11());
            }
        }
    }

    public static bool firstFullJellyMon = true;
    IEnumerator Co_Tutorial_323_11()
    {
        yield return null;
    }

    public override void OnMouseUp()
    {
        if (m_MatchMgr.m_MatchState != MatchState.Playing)
        {
            return;
        }

        if (m_MatchMgr.m_StepType != Utils.StepType.Step)
        {
            return;
        }

        base.OnMouseUp();

        if (SwitchingTouch)
        {
            return;
        }

        if (!m_IsFull)
        { 
            return;
        }

        if (JellyMon_Fly)
            return;

        // Toggle: with nothing selected, this piece becomes the selection and touch mode becomes
        // JellyMonDrop. If any JellyMon is already selected, even a different one, the tap cancels
        // the selection and returns to Switching mode.
        if (m_BrustJellyMon == null)
        {
            m_UIMgr.JellyMon_Select(true);
            m_MatchMgr.SetTouchState(TouchState.JellyMonDrop);
            m_BrustJellyMon = this;
        }
        else
        {
            m_UIMgr.JellyMon_Select(false);
            m_MatchMgr.SetTouchState(TouchState.Switching);
            m_BrustJellyMon = null;
        }
    }

    public static void JellyMonDrop(Board bd)
    {
        if (SwitchingTouch)
        {
            return;
        }

        if (JellyMon_Fly)
            return;

        // A drop onto a cell that already holds a JellyMon is ignored, and the selection stays in
        // place.
        if (bd.m_Item is JellyMon)
            return;

        JellyMon_Fly = true;
        m_BrustJellyMon.Animation_Fly();
        m_BrustJellyMon.TouchEffect.gameObject.SetActive(false);
        Singleton<SoundManager>.Instance.PlayEffect("jellymon_jump");

        UI_ThreeMatch.Instance.JellyMon_Select(false);

        // The piece and its target both move 1 unit toward the camera on z, so the hop is drawn
        // above other items.
        m_BrustJellyMon.transform.position += new Vector3(0, 0, -1);
        Vector3 targetposition = bd.transform.position + new Vector3(0, 0, -1);
        Sequence seq = DOTween.Sequence();
        // Scale rises to 2 over the first 0.5 s and falls back to 1 over the next 0.5 s, while the
        // move runs linearly for the full 1 s, giving a hop arc.
        seq.Insert(0, m_BrustJellyMon.transform.DOScale(2.0f, 0.5f).SetEase(Ease.OutCubic));
        seq.Insert(0.5f, m_BrustJellyMon.transform.DOScale(1.0f, 0.5f).SetEase(Ease.InCubic));
        seq.Insert(0f, m_BrustJellyMon.transform.DOMove(targetposition, 1.0f).SetEase(Ease.Linear));
        seq.OnComplete(() =>
        {
            
            JellyMon_Fly = false;
            MatchManager.Instance.SetTouchState(TouchState.Switching);

            // Jam status is read from the board the JellyMon leaves and applied to the target
            // cell.
            if (m_BrustJellyMon.m_Board.m_IsJamBoard)
            {
                bd.JamPanelCreate();
            }

            m_BrustJellyMon.Animation_Stop();

            // The new color is chosen and applied before the ability runs, and the same value is
            // captured for the replacement item generated at the target.
            ColorType color = m_BrustJellyMon.GetColorRandom();
            m_BrustJellyMon.m_EatCnt = 0;
            m_BrustJellyMon.SetColor(color);

            // m_BrustJellyMon is read inside this callback, so it must stay set until the source
            // item is destroyed; it is cleared only after that.
            AbilityManager.Instance.Ability_JellyMon(bd, 1, () =>
            {
                m_BrustJellyMon.m_Board.ItemDestroy();
                m_BrustJellyMon = null;

                bd.GenItem(ItemType.JellyMon, color);
            });             
        });
    }

}
