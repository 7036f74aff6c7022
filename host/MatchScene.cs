// The match-3 part of the scene: MatchManager with the boards' root, item and effect prefabs,
// the pool and UI_ThreeMatch's widgets (blank art); and the board as a grid for `show`.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Holder shared by every prefab that Prefab makes. It is created on first use and reused
    /// afterwards.
    /// </summary>
    static GameObject s_Prefabs;

    // an inactive holder keeps the prefabs out of the game
    static GameObject Prefab(string name)
    {
        // The holder is made again whenever the stored one or its transform is gone. Because it is
        // deactivated, everything made under it has activeInHierarchy false, so Show and
        // ShowTutorial, which filter on that, never print prefabs.
        if (s_Prefabs == null || s_Prefabs.transform == null)
        {
            s_Prefabs = Make("Prefabs", null);
            s_Prefabs.SetActive(false);
        }
        return Make(name, s_Prefabs.transform);
    }

    /// <summary>
    /// Builds an item prefab holding a SpriteRenderer and a T component, with DestoryScore set to
    /// 60. It also gets a sprite list of `sprites` entries named name_0 to name_(sprites-1). For
    /// example, ItemPrefab&lt;RainbowItem&gt;("Rainbow", 2) gets Rainbow_0 and Rainbow_1, and a
    /// count of 0, as for Spiral, gives an empty list.
    /// </summary>
    static T ItemPrefab<T>(string name, int sprites) where T : Item
    {
        GameObject obj = Prefab(name);
        obj.AddComponent<SpriteRenderer>();
        T item = obj.AddComponent<T>();
        item.DestoryScore = 60;
        item.m_ListSprite = Sprites(name, sprites);
        return item;
    }

    /// <summary>
    /// Builds the match root with its managers under r, fills MatchManager's item table and
    /// EffectManager's effect prefabs, and adds UI_ThreeMatch's labels and covers under ui.
    /// BuildGame and BuildTutorialEditor both call it.
    /// </summary>
    static void BuildMatch(Transform r, UI_ThreeMatch ui)
    {
        Transform m = Make("Match", r).transform;
        Make<AbilityManager>("AbilityManager", m);
        Make<MissionManager>("MissionManager", m);
        Make<ObjectPool>("ObjectPool", m);
        MatchManager match = Make<MatchManager>("MatchManager", m);
        // The boards' root is made with no parent, so it is a top-level object outside r. The
        // touch path that ShowBoard prints starts with it.
        match.m_BoardRoot = Make("Boards", null).transform;
        match.PF_JamPanel = Prefab("JamPanel");

        // Table indexed by ItemType value, with one slot for every value below CondItem_Last.
        // Slots not set below stay null and are still added to m_ListItemPrefab, which keeps list
        // positions equal to ItemType values.
        Item[] prefabs = new Item[(int)ItemType.CondItem_Last];
        prefabs[(int)ItemType.Normal] = ItemPrefab<NormalItem>("Normal", MatchDefine.MaxColor);
        prefabs[(int)ItemType.Line_X] = ItemPrefab<LineXItem>("Line_X", MatchDefine.MaxColor);
        prefabs[(int)ItemType.Line_Y] = ItemPrefab<LineYItem>("Line_Y", MatchDefine.MaxColor);
        prefabs[(int)ItemType.Line_C] = ItemPrefab<LineCItem>("Line_C", MatchDefine.MaxColor);
        RainbowItem rainbow = ItemPrefab<RainbowItem>("Rainbow", 2);
        rainbow.SphereAnimation = Make<Animator>("Sphere", rainbow.transform);
        rainbow.Rotate = Make<Rotate>("Rotate", rainbow.transform);
        prefabs[(int)ItemType.Rainbow] = rainbow;
        prefabs[(int)ItemType.Key] = ItemPrefab<KeyItem>("Key", MatchDefine.MaxColor);
        prefabs[(int)ItemType.Mystery] = ItemPrefab<MysteryItem>("Mystery", MatchDefine.MaxColor);
        // Spiral has no sprites and fills the ItemType.None slot. CellWord prints items of that
        // type as '@'.
        SpiralItem spiral = ItemPrefab<SpiralItem>("Spiral", 0);
        spiral.ArountBrust = true;
        prefabs[(int)ItemType.None] = spiral;
        TimeBombItem bomb = ItemPrefab<TimeBombItem>("TimeBomb", MatchDefine.MaxColor);
        bomb.m_TextMesh = Make<TMPro.TextMeshPro>("Count", bomb.transform);
        bomb.BurstEffect = Make("BurstEffect", bomb.transform);
        prefabs[(int)ItemType.TimeBomb] = bomb;
        prefabs[(int)ItemType.JellyMon] = JellyMonPrefab();
        match.m_ListItemPrefab.AddRange(prefabs);
        match.PF_BottlePanel = Prefab("Bottle").AddComponent<BottlePanel>();

        EffectManager effect = Make<EffectManager>("EffectManager", m);
        ItemEffect itemEffect = Prefab("DefaultEffect").AddComponent<ItemEffect>();
        itemEffect.m_SpriteRender = itemEffect.gameObject.AddComponent<SpriteRenderer>();
        itemEffect.m_Sprites = new Sprite[MatchDefine.MaxColor];
        effect.PF_DefaultEffect = itemEffect.gameObject;
        effect.PF_DefaultPiece = ParticlePrefab("DefaultPiece", MatchDefine.MaxColor);
        effect.PF_CashItemEffect = ParticlePrefab("CashItemEffect", MatchDefine.MaxColor);
        LineEffect line = Prefab("LineEffect").AddComponent<LineEffect>();
        line.m_LineX = Make("LineX", line.transform);
        line.m_LineY = Make("LineY", line.transform);
        line.m_LineC = Make("LineC", line.transform);
        line.m_CombineSprite1 = Make("CombineSprite1", line.transform);
        line.m_CombineSprite2 = Make("CombineSprite2", line.transform);
        line.m_BigShot = Make("BigShot", line.transform);
        // GetComponentsInChildren(true) returns the root's own transform and inactive parts as
        // well. Each child part is switched off and only the root stays on, so all six line
        // sprites start hidden.
        foreach (Transform part in line.transform.GetComponentsInChildren<Transform>(true))
        {
            part.gameObject.SetActive(part == line.transform);
        }
        effect.PF_LineEffect = line.gameObject;

        Transform u = ui.transform;
        ui.m_MoveLabel = Make<UILabel>("Moves", u);
        ui.m_ScoreLabel = Make<UILabel>("Score", u);
        // Makes three of each, named Mission0 to Mission2 and CashItemCover0 to CashItemCover2.
        for (int i = 0; i < 3; i++)
        {
            ui.m_ListMissionLabel.Add(Make<UILabel>("Mission" + i, u));
            ui.CashItemCovers.Add(Make("CashItemCover" + i, u));
        }
        ui.m_JellyMonSelect = Make("JellyMonSelect", u);
        ui.m_JellyMonSelect.AddComponent<UISprite>().spriteName = "JellyMonSelect";
    }

    // sprite lists of each colour, its sprite animation (stopped) and the touch effect shown when full
    static JellyMon JellyMonPrefab()
    {
        JellyMon jelly = ItemPrefab<JellyMon>("JellyMon", MatchDefine.MaxColor);
        jelly.List_FullEatSprite = Sprites("JellyMonFull", MatchDefine.MaxColor);
        jelly.List_EatSprite_1 = Sprites("JellyMonEat1", 3);
        jelly.List_EatSprite_2 = Sprites("JellyMonEat2", 3);
        jelly.List_EatSprite_3 = Sprites("JellyMonEat3", 3);
        jelly.List_EatSprite_4 = Sprites("JellyMonEat4", 3);
        jelly.List_EatSprite_5 = Sprites("JellyMonEat5", 3);
        jelly.List_EatSprite_6 = Sprites("JellyMonEat6", 3);
        jelly.List_FlySprite_1 = Sprites("JellyMonFly1", 3);
        jelly.List_FlySprite_2 = Sprites("JellyMonFly2", 3);
        jelly.List_FlySprite_3 = Sprites("JellyMonFly3", 3);
        jelly.List_FlySprite_4 = Sprites("JellyMonFly4", 3);
        jelly.List_FlySprite_5 = Sprites("JellyMonFly5", 3);
        jelly.List_FlySprite_6 = Sprites("JellyMonFly6", 3);
        jelly.gameObject.AddComponent<UI2DSpriteAnimation>().enabled = false;
        Make<ParticleSystem>("TouchEffect", jelly.transform);
        return jelly;
    }

    /// <summary>
    /// Returns count named blank sprites, name_0 to name_(count-1). A count of 0 gives an empty
    /// list.
    /// </summary>
    static List<Sprite> Sprites(string name, int count)
    {
        List<Sprite> list = new List<Sprite>();
        for (int i = 0; i < count; i++)
        {
            list.Add(Art(name + "_" + i));
        }
        return list;
    }

    // argument AutoPlay: the scene has an AutoPlayManager, which plays the moves
    public static void BuildAutoPlay(string[] args)
    {
        // Matches "AutoPlay" only as a whole argument, in any position. The manager has no parent,
        // so it is a top-level object outside the scene root.
        if (Array.IndexOf(args, "AutoPlay") >= 0)
        {
            Make<AutoPlayManager>("AutoPlayManager", null);
        }
    }

    /// <summary>
    /// Makes one ParticleManager prefab with a ParticleSystem child for each colour, named Color0
    /// to Color(colors-1) and stored at the same index in m_Particles. It returns the GameObject
    /// because the effect fields it fills are GameObjects.
    /// </summary>
    static GameObject ParticlePrefab(string name, int colors)
    {
        ParticleManager particle = Prefab(name).AddComponent<ParticleManager>();
        particle.m_Particles = new ParticleSystem[colors];
        for (int i = 0; i < colors; i++)
        {
            particle.m_Particles[i] = Make<ParticleSystem>("Color" + i, particle.transform);
        }
        return particle.gameObject;
    }

    // one word a cell: colour letter, then '-' Line_X, '|' Line_Y, '+' Line_C; '*' rainbow; 'j' jam under it;
    // 'k' key, '?' mystery, '@' spiral, 't' time bomb with its count ('!' warning), 'm' jelly mon with what it ate, 'M' full; 'b' a bottle over it
    public static string ShowBoard()
    {
        MatchManager match = MatchManager.Instance;
        // The empty string means there is no board to print, and Show checks for it. It is
        // returned when there is no MatchManager, no boards exist yet, or the game is not in the
        // ThreeMatch state.
        if (match == null || match.m_ListBoard.Count == 0 || GameManager.Instance.GetGameState() != GAMESTATE.ThreeMatch)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("board  stage " + match.m_StageIndex + ", " + match.m_MatchState + ", touch: send Boards/Cell_<x>_<y>/Item OnMouseUp");
        sb.Append("       ");
        // The header row is 7 spaces followed by x0, x1 and so on, each padded to 5 characters.
        for (int x = 0; x < MatchDefine.MaxX; x++)
        {
            sb.Append(("x" + x).PadRight(5));
        }
        // Each row begins on a new line with "  y<n>" padded to 7, so cells line up under the x
        // headers. Cell words are padded to 5, and a longer word shifts the rest of its row right.
        for (int y = 0; y < MatchDefine.MaxY; y++)
        {
            sb.AppendLine();
            sb.Append(("  y" + y).PadRight(7));
            for (int x = 0; x < MatchDefine.MaxX; x++)
            {
                sb.Append(CellWord(match.GetBoard(x, y)).PadRight(5));
            }
        }
        return sb.ToString();
    }

    static string CellWord(Board bd)
    {
        Item item = bd.m_Item;
        // A word starts as "." for an empty cell, as nothing for an item whose colour is None, and
        // otherwise as the first letter of the colour name. For example, a red Line_X becomes
        // "R-".
        string word = item == null ? "." : item.m_Color == ColorType.None ? "" : item.m_Color.ToString().Substring(0, 1);
        if (item != null)
        {
            switch (item.m_ItemType)
            {
                case ItemType.Normal: break;
                case ItemType.Line_X: word += "-"; break;
                case ItemType.Line_Y: word += "|"; break;
                case ItemType.Line_C: word += "+"; break;
                case ItemType.Rainbow: word += "*"; break;
                case ItemType.Key: word += "k"; break;
                case ItemType.Mystery: word += "?"; break;
                case ItemType.None: word += "@"; break;
                // The count text comes from the bomb's TextMeshPro, and "!" is added while
                // BurstEffect is active. For example, a blue bomb at 3 with its effect on reads
                // "Bt3!".
                case ItemType.TimeBomb: word += "t" + ((TimeBombItem)item).m_TextMesh.text + (((TimeBombItem)item).BurstEffect.activeSelf ? "!" : ""); break;
                // The conditional binds before +=, so a full jelly mon adds "M" and any other adds
                // "m" plus m_EatCnt. For example, a green one that has eaten 2 reads "Gm2".
                case ItemType.JellyMon: word += ((JellyMon)item).m_IsFull ? "M" : "m" + ((JellyMon)item).m_EatCnt; break;
                // Any other type adds the first two letters of its type name.
                default: word += item.m_ItemType.ToString().Substring(0, 2); break;
            }
        }
        // Suffixes go after the item part: "j" for a jam board and "b" for a bottle. For example,
        // a red Line_X on jam under a bottle reads "R-jb".
        return word + (bd.m_IsJamBoard ? "j" : "") + (bd.m_BottlePanel != null ? "b" : "");
    }
}
