// The tutorial's part of the scene: TutorialManager with its text boxes and prefab lists (blank art),
// the tutorial editor's scene, and what `show` prints of an open tutorial.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scene
{
    /// <summary>
    /// All art is a blank sprite that carries only its name, which is the part that the show output
    /// prints.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    // prefabs live under an inactive holder, like assets outside the scene
    static T TutorialPrefab<T>(string name, Transform holder, int sortingOrder, params string[] sprites) where T : TutorialItem
    {
        // The prefab is made under holder, and its SpriteRenderer gets the given sortingOrder.
        // List_KindSprite receives one sprite per name, in the order the names are given.
        T item = Make<T>(name, holder);
        item.gameObject.AddComponent<SpriteRenderer>().sortingOrder = sortingOrder;
        item.List_KindSprite = sprites.Select(Art).ToArray();
        return item;
    }

    /// <summary>
    /// Builds names kind_&lt;colour name&gt; for ColorType values 1 to MaxColor, so value 0 is left
    /// out.
    /// </summary>
    static string[] Colours(string kind)
    {
        return Enumerable.Range(1, MatchDefine.MaxColor).Select(c => kind + "_" + (ColorType)c).ToArray();
    }

    /// <summary>
    /// Makes an animation prefab with sorting order 5, one kind sprite named after itself and a
    /// UI2DSpriteAnimation at 4 frames per second. List_Animation_1 holds frames name_1 to
    /// name_frames (for Hand, Hand_1 to Hand_3), and the other five lists are empty but not null.
    /// </summary>
    static TutorialAnimation AnimationPrefab(string name, Transform holder, int frames)
    {
        TutorialAnimation anim = TutorialPrefab<TutorialAnimation>(name, holder, 5, name);
        anim.gameObject.AddComponent<UI2DSpriteAnimation>().framesPerSecond = 4;
        anim.List_Animation_1 = Enumerable.Range(1, frames).Select(i => Art(name + "_" + i)).ToList();
        anim.List_Animation_2 = new List<Sprite>();
        anim.List_Animation_3 = new List<Sprite>();
        anim.List_Animation_4 = new List<Sprite>();
        anim.List_Animation_5 = new List<Sprite>();
        anim.List_Animation_6 = new List<Sprite>();
        return anim;
    }

    // a text box (closed): its label, the play button and the popup animator
    static GameObject TutorialBox(string name, string label, Transform parent, out UILabel text)
    {
        // The box and its sprite share one name. The label and Btn_Play are its children, and the
        // whole box starts inactive.
        UISprite sprite = Make<UISprite>(name, parent);
        sprite.spriteName = name;
        GameObject box = sprite.gameObject;
        box.AddComponent<Animator>();
        box.AddComponent<Parent_Pop>();
        text = Make<UILabel>(label, box.transform);
        Make<UISprite>("Btn_Play", box.transform).spriteName = "Btn_Play";
        box.SetActive(false);
        return box;
    }

    // TutorialManager (closed) with its text boxes, background, pase root and prefab lists.
    public static TutorialManager BuildTutorial(Transform parent)
    {
        TutorialManager tm = Make<TutorialManager>("Tutorial", parent);
        tm.gameObject.AddComponent<TutorialInfo>();
        Transform t = tm.transform;
        UISprite bg = Make<UISprite>("TutorialBG", t);
        bg.spriteName = "TutorialBG";
        tm.BGObj = bg.gameObject;
        // The background, the tutorial root and both text boxes all start inactive.
        // BuildTutorialEditor switches some of them on.
        tm.BGObj.SetActive(false);
        tm.RootObj = Make("TutorialRoot", t);
        // Shifts the tutorial root four cells left and four cells up. Items below it sit at
        // (x·BoardWidth, -y·BoardHeight), so y grows downward, the same convention that Cell
        // reverses.
        tm.RootObj.transform.localPosition = new Vector3(-4 * MatchDefine.BoardWidth, 4 * MatchDefine.BoardHeight, 0);
        tm.RootObj.SetActive(false);
        tm.UIRootObj = TutorialBox("TutorialPop", "Text", t, out tm.Text);
        tm.UIRootObjMini = TutorialBox("TutorialPopMini", "TextMini", t, out tm.TextMini);

        // The holder is inactive, so the templates under it never appear in the show output.
        Transform prefabs = Make("TutorialPrefabs", t).transform;
        prefabs.gameObject.SetActive(false);
        // Template for a pase, with item, panel and default-panel roots and a Border. EditorPase
        // instantiates copies of it.
        TutorialPase pase = Make<TutorialPase>("Pase", prefabs);
        pase.ItemRoot = TutorialPrefab<TutorialParent>("ItemRoot", pase.transform, 0).gameObject;
        pase.PanelRoot = TutorialPrefab<TutorialParent>("PanelRoot", pase.transform, 0).gameObject;
        pase.PanelDefaultRoot = TutorialPrefab<TutorialParent>("PanelDefaultRoot", pase.transform, 0).gameObject;
        pase.Border = Make<Border>("Border", pase.transform);
        tm.PaseObj = pase.gameObject;

        // Each entry's place in its list is the ItemsIndex that EditorItem uses. Items[0] is
        // Normal, Items[1] is LineX, AnimationItems[0] is Hand, AnimationItems[1] is Hammer, and
        // Panels[0] is Panel.
        tm.Items.Add(TutorialPrefab<TutorialItem>("Normal", prefabs, 1, Colours("Normal")));
        tm.Items.Add(TutorialPrefab<TutorialItem>("LineX", prefabs, 1, Colours("LineX")));
        tm.AnimationItems.Add(AnimationPrefab("Hand", prefabs, 3));
        tm.AnimationItems.Add(AnimationPrefab("Hammer", prefabs, 2));
        tm.Panels.Add(TutorialPrefab<TutorialPanel>("Panel", prefabs, 0, "Panel"));

        // particles, by ParticleIndex - 1
        UI2DSpriteAnimation touch = Make<UI2DSpriteAnimation>("Touch", prefabs);
        touch.gameObject.AddComponent<SpriteRenderer>();
        // Four frames, Touch_1 to Touch_4, play at 4 frames per second without looping, so the
        // touch plays once over one second.
        touch.frames = Enumerable.Range(1, 4).Select(i => Art("Touch_" + i)).ToArray();
        touch.loop = false;
        touch.framesPerSecond = 4;
        tm.Particles.Add(touch.gameObject);
        // The list order Touch, Sparkle, BurstEffect, LineXEffect, BombEffect makes ParticleIndex
        // 1 to 5 select them in that order.
        tm.Particles.Add(ParticlePrefab("Sparkle", MatchDefine.MaxColor));
        TutorialExpansionEffect burst = Make<TutorialExpansionEffect>("BurstEffect", prefabs);
        burst.isNormal = true;
        tm.Particles.Add(burst.gameObject);
        TutorialExpansionEffect line = Make<TutorialExpansionEffect>("LineXEffect", prefabs);
        line.Type = LineType.LineX;
        tm.Particles.Add(line.gameObject);
        TutorialExpansionEffect bomb = Make<TutorialExpansionEffect>("BombEffect", prefabs);
        bomb.isBombItem = true;
        tm.Particles.Add(bomb.gameObject);
        return tm;
    }

    // ---- the tutorial editor's scene (argument TutorialEditor) ----

    // The stage 1 tutorial laid out as a designer would in the editor's scene; its Start plays it,
    // `send TutorialEditor SaveTutorial` writes Resources/Tutorial/1.json.
    public static TutorialEditorManager BuildTutorialEditor()
    {
        // The editor root stays inactive until every piece and reference is set, and it is
        // switched on at the end.
        GameObject root = Make("TutorialEditorScene", null);
        root.SetActive(false);
        UI_ThreeMatch ui = Make<UI_ThreeMatch>("UI_ThreeMatch", root.transform);
        BuildMatch(root.transform, ui);
        // The match UI is built so that BuildMatch can fill it, then it is hidden together with
        // its labels.
        ui.gameObject.SetActive(false);
        TutorialManager tm = BuildTutorial(root.transform);
        // Unlike in the game scene, the text box, background and tutorial root are active from the
        // start.
        tm.UIRootObj.SetActive(true);
        tm.BGObj.SetActive(true);
        tm.RootObj.SetActive(true);

        TutorialEditorManager editor = Make<TutorialEditorManager>("TutorialEditor", root.transform);
        editor.TutorialManager = tm;
        editor.RootObj = tm.RootObj;
        editor.PaseObj = tm.PaseObj.GetComponent<TutorialPase>();
        editor.Particles = tm.Particles;
        editor.Stage = 1;
        editor.PanelY = 4;
        editor.ActivateItem = (eActivateItem)CashItem.Hammer;
        TutorialInfo info = editor.gameObject.AddComponent<TutorialInfo>();
        editor.InfoToBeCreated = info;
        info.m_Stage = 1;
        // Nine rows of nine letters give 81 colours, row by row. The items placed below match
        // these rows: row y4 reads R R B R at x2 to x5, row y6 reads O R O P R at x2 to x6, and
        // row y2 has Y at x4.
        info.m_TextTableIndex = new List<int> { 500, 501, 502 };
        info.List_Seed = Seed(
            "ROYGBPROY",
            "YGBPROYGB",
            "BPROYGBPR",
            "ROYGBPROY",
            "YGRRBRYGB",
            "BPROYGBPR",
            "RROROPROY",
            "YGBPROYGB",
            "BPROYGBPR");

        // pase 0: swap the red treat left to line up three reds
        TutorialPase p0 = EditorPase(editor, 0, 2, 4, 3, 4, 4, 4, 5, 4);
        // Puts a default panel under each of the four cells. Its colour is None, so ShowTutorial
        // prints no letter for it.
        foreach (Point c in p0.Points)
        {
            EditorItem(p0, tm.Panels, 0, p0.PanelDefaultRoot, c.x, c.y, ColorType.None);
        }
        TutorialItem red0 = EditorItem(p0, tm.Items, 0, p0.ItemRoot, 2, 4, ColorType.RED);
        TutorialItem red1 = EditorItem(p0, tm.Items, 0, p0.ItemRoot, 3, 4, ColorType.RED);
        TutorialItem blue = EditorItem(p0, tm.Items, 0, p0.ItemRoot, 4, 4, ColorType.BLUE);
        TutorialItem red2 = EditorItem(p0, tm.Items, 0, p0.ItemRoot, 5, 4, ColorType.RED);
        EditorItem(p0, tm.AnimationItems, 0, p0.ItemRoot, 5, 4, ColorType.None);
        // Red2 first gets Order 0 with particle 1, then Order 1 with particle 2. That second order
        // chains to blue with particle 3, and marking it isNotUseOrder keeps it out of the
        // sections. Order IDs run 0 to 4 in creation order: red2, red2, blue, red0, red1.
        EditorOrder(red2, 0, 1, 1f);
        TutorialOrder sparkle = EditorOrder(red2, 1, 2, 1f);
        sparkle.NextOrder = EditorOrder(blue, 1, 3, 0.5f);
        sparkle.NextOrder.isNotUseOrder = true;
        EditorOrder(red0, 1, 0, 1f);
        EditorOrder(red1, 2, 3, 1f);

        // pase 1: a striped treat clears its row
        TutorialPase p1 = EditorPase(editor, 1, 2, 6, 3, 6, 4, 6, 5, 6, 6, 6);
        EditorItem(p1, tm.Items, 0, p1.ItemRoot, 2, 6, ColorType.ORANGE);
        EditorItem(p1, tm.Items, 0, p1.ItemRoot, 3, 6, ColorType.RED);
        // The stripe uses Items[1], the LineX prefab, and keeps the seed's orange.
        TutorialItem stripe = EditorItem(p1, tm.Items, 1, p1.ItemRoot, 4, 6, ColorType.ORANGE);
        EditorItem(p1, tm.Items, 0, p1.ItemRoot, 5, 6, ColorType.PURPLE);
        EditorItem(p1, tm.Items, 0, p1.ItemRoot, 6, 6, ColorType.RED);
        EditorOrder(stripe, 0, 1, 1f);
        EditorOrder(stripe, 1, 4, 2.5f);

        // pase 2: the hammer breaks a treat
        TutorialPase p2 = EditorPase(editor, 2, 4, 2);
        EditorItem(p2, tm.Items, 0, p2.ItemRoot, 4, 2, ColorType.YELLOW);
        // The hammer is AnimationItems[1] and sits on the single yellow cell at (4,2).
        TutorialItem hammer = EditorItem(p2, tm.AnimationItems, 1, p2.ItemRoot, 4, 2, ColorType.None);
        EditorOrder(hammer, 0, 0, 1f);
        EditorOrder(hammer, 1, 5, 1.5f);

        // the sections a designer fills in the inspector: the pase's orders by their Order
        foreach (TutorialPase pase in editor.TutorialPases)
        {
            // Orders are grouped by Order in ascending order, with isNotUseOrder ones skipped. For
            // pase 0 this gives section 0 with red2's first order, section 1 with red2's second
            // and red0's, and section 2 with red1's.
            foreach (IGrouping<int, TutorialOrder> g in pase.GetComponentsInChildren<TutorialOrder>(true)
                .Where(o => !o.isNotUseOrder).GroupBy(o => o.Order).OrderBy(g => g.Key))
            {
                pase.SectionrList.Add(new TutorialSection { OrderIndex = g.Key, OrderList = g.ToList() });
            }
        }
        root.SetActive(true);
        return editor;
    }

    static List<ColorType> Seed(params string[] rows)
    {
        // Each letter's position in "ROYGBP" plus 1 becomes its ColorType value, so 'G' gives 4.
        // Any other character gives IndexOf -1 plus 1, which is 0.
        return string.Concat(rows).Select(c => (ColorType)("ROYGBP".IndexOf(c) + 1)).ToList();
    }

    // a pase over the cells x0,y0, x1,y1, ...
    static TutorialPase EditorPase(TutorialEditorManager editor, int index, params int[] cells)
    {
        // Copies the pase template and places the copy under the tutorial root at its origin.
        TutorialPase pase = Object.Instantiate(editor.PaseObj.gameObject).GetComponent<TutorialPase>();
        pase.transform.parent = editor.RootObj.transform;
        pase.transform.localPosition = Vector3.zero;
        pase.PaseIndex = index;
        // Cells are read in pairs as (x, y).
        for (int i = 0; i < cells.Length; i += 2)
        {
            pase.Points.Add(new Point { x = cells[i], y = cells[i + 1] });
        }
        // SetBorder is called only after all of Points is filled.
        pase.SetBorder();
        editor.TutorialPases.Add(pase);
        editor.InfoToBeCreated.Pases.Add(pase);
        return pase;
    }

    // an item made from a prefab list, ID = pase * 1000 + its place in the pase
    static TutorialItem EditorItem(TutorialPase pase, List<TutorialItem> prefabs, int index, GameObject parent, int x, int y, ColorType color)
    {
        // Item IDs start at 0 within each pase. For example, pase 1's third item gets 1 × 1000 + 2
        // = 1002.
        TutorialItem item = Object.Instantiate(prefabs[index].gameObject).GetComponent<TutorialItem>();
        item.transform.parent = parent.transform;
        item.transform.localPosition = new Vector3(x * MatchDefine.BoardWidth, -y * MatchDefine.BoardHeight, 0);
        item.ID = pase.PaseIndex * 1000 + pase.Items.Count;
        item.ItemsIndex = index;
        item.Color = color;
        pase.Items.Add(item);
        return item;
    }

    // an order on an item, ID = pase * 1000 + its place among the pase's orders
    static TutorialOrder EditorOrder(TutorialItem item, int order, int particle, float time)
    {
        // The item's parent is one of the pase's roots, and that root's parent is the pase itself.
        TutorialPase pase = item.transform.parent.parent.GetComponent<TutorialPase>();
        TutorialOrder o = item.gameObject.AddComponent<TutorialOrder>();
        // The count already includes the order just added, so subtracting 1 makes a pase's first
        // order 0. For example, pase 2's second order gets 2001.
        o.ID = pase.PaseIndex * 1000 + pase.GetComponentsInChildren<TutorialOrder>(true).Length - 1;
        o.Order = order;
        o.ParticleIndex = particle;
        o.Time = time;
        o.Color = item.Color;
        return o;
    }

    // ---- show ----

    static int[] Cell(Transform t)
    {
        // Reverses the item placement. A localPosition of (3·BoardWidth, -6·BoardHeight) gives
        // cell [3, 6].
        return new[] { (int)Math.Round(t.localPosition.x / MatchDefine.BoardWidth), (int)Math.Round(-t.localPosition.y / MatchDefine.BoardHeight) };
    }

    static IEnumerable<GameObject> Children(GameObject obj)
    {
        // Returns only the object's active direct children.
        return Engine.AllObjects.Where(o => o.transform.parent == obj.transform && o.activeInHierarchy);
    }

    // an effect with its sprite and its active parts
    static string Describe(GameObject obj)
    {
        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
        string text = obj.name + (sr != null && sr.sprite != null ? " " + sr.sprite.name : "");
        // Recurses, so nested active parts appear in brackets, for example "LineXEffect [Part
        // Sprite]".
        List<string> parts = Children(obj).Select(Describe).ToList();
        return parts.Count == 0 ? text : text + " [" + string.Join(", ", parts) + "]";
    }

    // each open pase: its border drawn over the board's cells with its items' colours, then its items and effects
    public static IEnumerable<string> ShowTutorial()
    {
        List<string> lines = new List<string>();
        foreach (TutorialPase pase in Engine.AllObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<TutorialPase>()).Where(p => p != null))
        {
            lines.Add("pase   " + pase.PaseIndex);
            // Turns border vertices into cell-corner coordinates by adding half a cell before
            // rounding. For example, v.x = 1.5·BoardWidth gives corner 2.
            List<int[]> corners = pase.Border.Vertices.Select(v => new[] { (int)Math.Round(v.x / MatchDefine.BoardWidth + 0.5f), (int)Math.Round(-v.y / MatchDefine.BoardHeight + 0.5f) }).ToList();
            if (corners.Count == 0)
            {
                // A pase with no border vertices prints only its "pase" line.
                continue;
            }
            int x0 = corners.Min(c => c[0]), y0 = corners.Min(c => c[1]);
            int w = corners.Max(c => c[0]) - x0, h = corners.Max(c => c[1]) - y0;
            // Each cell takes 3 characters across and 2 lines down. A border w cells wide and h
            // cells high needs 3w+1 columns and 2h+1 rows.
            char[][] grid = Enumerable.Range(0, 2 * h + 1).Select(_ => new string(' ', 3 * w + 1).ToCharArray()).ToArray();
            // Vertices are taken in pairs as one-cell edges. Pairs on the same row put "--" right
            // of the first corner, and other pairs put one '|' below it.
            for (int i = 0; i < corners.Count; i += 2)
            {
                int[] a = corners[i], b = corners[i + 1];
                int r = 2 * (a[1] - y0), c = 3 * (a[0] - x0);
                grid[r][c] = '+';
                grid[2 * (b[1] - y0)][3 * (b[0] - x0)] = '+';
                if (a[1] == b[1])
                {
                    grid[r][c + 1] = grid[r][c + 2] = '-';
                }
                else
                {
                    grid[r + 1][c] = '|';
                }
            }
            // Each coloured item's first letter goes at its cell centre, row 2·(y−y0)+1 and column
            // 3·(x−x0)+1. Panels and colourless items are left out.
            foreach (TutorialItem item in pase.Items.Where(i => i.gameObject.activeInHierarchy && !(i is TutorialPanel) && i.Color != ColorType.None))
            {
                int[] cell = Cell(item.transform);
                grid[2 * (cell[1] - y0) + 1][3 * (cell[0] - x0) + 1] = item.Color.ToString()[0];
            }
            lines.AddRange(grid.Select(g => "       " + new string(g).TrimEnd()));
            // After the grid, every active item is listed, panels included, with its cell, its
            // current sprite name and its active child effects.
            foreach (TutorialItem item in pase.Items.Where(i => i.gameObject.activeInHierarchy))
            {
                int[] cell = Cell(item.transform);
                string sprite = item.SpriteRenderer != null && item.SpriteRenderer.sprite != null ? item.SpriteRenderer.sprite.name : "";
                lines.Add("item   " + item.name + " " + cell[0] + "," + cell[1] + ": " + sprite);
                foreach (GameObject fx in Children(item.gameObject))
                {
                    lines.Add("effect " + cell[0] + "," + cell[1] + " " + Describe(fx));
                }
            }
        }
        return lines;
    }
}
