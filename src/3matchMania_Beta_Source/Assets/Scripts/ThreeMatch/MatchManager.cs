/*
 * Runs one match-3 stage from start to clear or fail. StartGame copies the stage data, builds the
 * grid of Board cells and fills it from the stage layout, then waits for touches. TouchItem
 * selects and swaps neighbours, and the Co_ coroutines carry each move through the swap, bursts,
 * drops and cascades before EndMove spends a move and chooses between clear, fail and the next
 * turn. m_StepType blocks input while the board moves, and m_BrustCount counts bursts still
 * animating, which each resolving step waits on. Clear and fail update the per-stage save records,
 * achievements and leaderboards, then return to the world map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public enum MatchState
{
    Playing,
    End
}

public enum TouchState
{
    Switching,
    JellyMonDrop
}

public static class Utils
{
    public enum StepType
    {
        Step,   // waits for the player's move
        Wait    // the board is moving
    }
}

// Runs a match-3 stage: board, moves, missions and states.
public class MatchManager : MonoBehaviour
{
    public static MatchManager Instance;
    /// <summary>
    /// Invoked by EndMove only after a move that counts, so subscribers hear of spent moves and not
    /// of jelly mon drops.
    /// </summary>
    public static Action SwitchingApply;

    public int m_StageIndex;
    public MatchState m_MatchState = MatchState.End;
    public Utils.StepType m_StepType;
    public int ComboCnt;
    public Stage m_CSD;             // the stage's data; limit_Move counts the moves left
    public List<Board> m_ListBoard = new List<Board>();

    public Transform m_BoardRoot;
    public List<Item> m_ListItemPrefab = new List<Item>();     // by ItemType
    public GameObject PF_JamPanel;
    public BottlePanel PF_BottlePanel;
    public int m_ColorCount = MatchDefine.MaxColor;
    public int m_Score;
    public int m_Star;
    public int m_MaxCombo;
    public TouchState m_TouchState;

    /// <summary>
    /// Grid indexed [x, y] with y = 0 as the top row; GetBoard wraps it with bounds checks.
    /// </summary>
    Board[,] m_Boards = new Board[MatchDefine.MaxX, MatchDefine.MaxY];
    Item m_SelectItem;
    int m_BrustCount;               // bursts not finished yet

    const float SwitchTime = 0.2f;
    const float DropTime = 0.2f;
    const float AutoPlayDelay = 0.5f;      // times AutoPlayManager.DelayTimeScale

    /// <summary>
    /// Offsets for each Board.m_Around slot: index 0 is no offset and is never filled, 1 to 4 are
    /// up, right, down and left (y grows downward), and 5 to 8 are the diagonals.
    /// </summary>
    static readonly int[] DirX = { 0, 0, 1, 0, -1, 1, 1, -1, -1 };
    static readonly int[] DirY = { 0, -1, 0, 1, 0, -1, 1, 1, -1 };

    void Awake()
    {
        Instance = this;
    }

    public void SetTouchState(TouchState state)
    {
        m_TouchState = state;
        // Changing mode drops any half-made selection, so a touch in the new mode is not read as
        // the second half of a swap.
        m_SelectItem = null;
    }

    public void StartGame(int stage)
    {
        StopAllCoroutines();
        m_StageIndex = stage;
        // First needs a stage with this index in the world data, or it throws.
        Stage data = GameManager.Instance.m_WorldData.AllStages().First(s => s.index == stage);
        // A JSON round trip gives a separate Stage object, so EndMove can count limit_Move down
        // without changing the world data that later plays reuse.
        m_CSD = JsonConvert.DeserializeObject<Stage>(JsonConvert.SerializeObject(data));
        m_Score = 0;
        m_Star = 0;
        ComboCnt = 0;
        m_MaxCombo = 0;
        m_BrustCount = 0;
        SetTouchState(TouchState.Switching);
        Item.SwitchingTouch = false;

        SSD ssd = GameManager.Instance.m_GameData.SSD_GetData(stage);
        // Counted at start, so a play that is quit or failed still counts.
        ssd.TotalPlayCnt++;
        GameManager.Instance.m_GameData.SSD_Save(stage, ssd);

        MissionManager.Instance.Init(m_CSD.missions);
        // CreateBoard reads Board.isTutorialSeed and Board.List_Seed, so the flag is cleared and
        // Tutorial_Start runs before the board is built.
        Board.isTutorialSeed = false;
        if (TutorialManager.Instance != null)
        {
            TutorialManager.Instance.Tutorial_Start(stage);
        }
        CreateBoard();

        m_MatchState = MatchState.Playing;
        m_StepType = Utils.StepType.Step;
        UI_ThreeMatch.Instance.UIUpdate();
        // AutoPlay does nothing unless an AutoPlayManager exists.
        AutoPlay();
    }

    void CreateBoard()
    {
        foreach (Board bd in m_ListBoard)
        {
            // Destroy takes effect at the end of the frame, but the list and the static bottle
            // list are cleared now so nothing refers to the old cells.
            Destroy(bd.gameObject);
        }
        m_ListBoard.Clear();
        Board.m_ListBottlePanel.Clear();

        for (int y = 0; y < MatchDefine.MaxY; y++)
        {
            for (int x = 0; x < MatchDefine.MaxX; x++)
            {
                Board bd = new GameObject("Cell_" + x + "_" + y).AddComponent<Board>();
                bd.transform.parent = m_BoardRoot;
                // Cell (4, 4) sits at the root's origin, x grows to the right and y grows
                // downward; for example, (0, 0) is at (-4 widths, +4 heights).
                bd.transform.localPosition = new Vector3((x - 4) * MatchDefine.BoardWidth, (4 - y) * MatchDefine.BoardHeight, 0);
                bd.X = x;
                bd.Y = y;
                if (PF_JamPanel != null)
                {
                    bd.m_JamPanel = Instantiate(PF_JamPanel);
                    bd.m_JamPanel.name = "Jam";
                    bd.m_JamPanel.transform.parent = bd.transform;
                    bd.m_JamPanel.SetActive(false);
                }
                m_Boards[x, y] = bd;
                m_ListBoard.Add(bd);
            }
        }

        // Neighbours are linked only after every cell exists; neighbours off the grid are null.
        foreach (Board bd in m_ListBoard)
        {
            for (int d = 1; d < DirX.Length; d++)
            {
                bd.m_Around[d] = GetBoard(bd.X + DirX[d], bd.Y + DirY[d]);
            }
            // Each cell takes its falling items from the cell above, and Co_Drop follows these
            // links as a chain.
            bd.Drop = bd[SQR_DIR.TOP];
        }

        // layout: '.' a random colour, R O Y G B P a colour, x y c r a special item, J jam under a random colour,
        // b a bottle over a random colour; k key, ? mystery, t time bomb of a colour that makes no match; s spiral; 1..6 a jelly mon of that colour
        for (int i = 0; i < m_ListBoard.Count; i++)
        {
            Board bd = m_ListBoard[i];
            // A missing layout, a missing row or a short row all count as '.', a random colour.
            char c = m_CSD.layout != null && bd.Y < m_CSD.layout.Count && bd.X < m_CSD.layout[bd.Y].Length ? m_CSD.layout[bd.Y][bd.X] : '.';
            // Position in ROYGBP plus one is the colour value, so R is 1 and P is 6, the same
            // numbers the digits 1 to 6 give a jelly mon.
            int colorIndex = "ROYGBP".IndexOf(c);
            // J and b only add a jam panel or a bottle; the cell still falls through the chain
            // below for its item, which is a tutorial seed or a random colour that makes no match.
            if (c == 'J')
            {
                bd.m_IsJamBoard = true;
                bd.m_JamPanel.SetActive(true);
            }
            if (c == 'b')
            {
                bd.m_BottlePanel = Instantiate(PF_BottlePanel);
                bd.m_BottlePanel.name = "Bottle";
                bd.m_BottlePanel.transform.parent = bd.transform;
                bd.m_BottlePanel.transform.localPosition = Vector3.zero;
                bd.m_BottlePanel.m_Board = bd;
                Board.m_ListBottlePanel.Add(bd.m_BottlePanel);
            }

            if (colorIndex >= 0)
            {
                CreateItem(bd, ItemType.Normal, (ColorType)(colorIndex + 1));
            }
            else if ("xycr".IndexOf(c) >= 0)
            {
                // The letter's position picks from the array in the same order, so 'c' at 2 gives
                // Line_C; a rainbow takes no colour.
                ItemType type = new[] { ItemType.Line_X, ItemType.Line_Y, ItemType.Line_C, ItemType.Rainbow }["xycr".IndexOf(c)];
                CreateItem(bd, type, type == ItemType.Rainbow ? ColorType.None : RandomColor());
            }
            else if ("k?t".IndexOf(c) >= 0)
            {
                // Keys, mystery items and time bombs still carry a colour, chosen so that it
                // starts no match.
                CreateItem(bd, new[] { ItemType.Key, ItemType.Mystery, ItemType.TimeBomb }["k?t".IndexOf(c)], ColorNoMatch(bd));
            }
            else if (c >= '1' && c <= '6')
            {
                // Subtracting '0' turns '1' to '6' into colour values 1 to 6.
                CreateItem(bd, ItemType.JellyMon, (ColorType)(c - '0'));
            }
            else if (c == 's')
            {
                CreateItem(bd, ItemType.None, ColorType.None);     // the spiral is no ItemType: its prefab is at None
            }
            else if (Board.isTutorialSeed && i < Board.List_Seed.Count)
            {
                // Tutorial seeds are matched to cells by list order, which runs row by row from
                // the top left.
                CreateItem(bd, ItemType.Normal, Board.List_Seed[i]);
            }
            else
            {
                // Cells are filled in row order, so the two cells to the left and the two above
                // already hold items when ColorNoMatch looks at them.
                CreateItem(bd, ItemType.Normal, ColorNoMatch(bd));
            }
        }
        BoardStateUpdate();
    }

    // a random colour that makes no line of three with the two boards to the left or the two above
    ColorType ColorNoMatch(Board bd)
    {
        ColorType color;
        do
        {
            color = RandomColor();
        }
        // A colour is drawn again while it would make three with both left neighbours or with both
        // upper ones; with at least three colours, some colour always passes.
        while (SameColor(bd[SQR_DIR.LEFT], bd[SQR_DIR.LEFT] == null ? null : bd[SQR_DIR.LEFT][SQR_DIR.LEFT], color)
            || SameColor(bd[SQR_DIR.TOP], bd[SQR_DIR.TOP] == null ? null : bd[SQR_DIR.TOP][SQR_DIR.TOP], color));
        return color;
    }

    bool SameColor(Board a, Board b, ColorType color)
    {
        return a != null && b != null && a.m_Item != null && b.m_Item != null && a.m_Item.m_Color == color && b.m_Item.m_Color == color;
    }

    public ColorType RandomColor()
    {
        // Random.Range with ints excludes the upper bound, so this gives 1 to m_ColorCount
        // inclusive.
        return (ColorType)UnityEngine.Random.Range(1, m_ColorCount + 1);
    }

    public Board GetBoard(int x, int y)
    {
        if (x < 0 || y < 0 || x >= MatchDefine.MaxX || y >= MatchDefine.MaxY)
        {
            return null;
        }
        return m_Boards[x, y];
    }

    public Item CreateItem(Board bd, ItemType type, ColorType color)
    {
        // The prefab list is indexed by the ItemType's numeric value, so its order must follow the
        // enum.
        Item item = Instantiate(m_ListItemPrefab[(int)type]);
        item.name = "Item";
        item.gameObject.SetActive(true);
        item.Init(bd, type, color);
        return item;
    }

    void BoardStateUpdate()
    {
        foreach (Board bd in m_ListBoard)
        {
            bd.StateUpdate();
        }
    }

    // a touch on an item: select it, or switch it with the selected neighbour
    public void TouchItem(Item item)
    {
        // Input is taken only while playing, with the board at rest and no swap in progress.
        if (m_MatchState != MatchState.Playing || m_StepType != Utils.StepType.Step || Item.SwitchingTouch)
        {
            return;
        }
        if (m_TouchState == TouchState.JellyMonDrop)
        {
            // In drop mode a touch aims the jelly mon at that cell; the coroutine starts only if
            // the drop put one in flight.
            JellyMon.JellyMonDrop(item.m_Board);
            if (JellyMon.JellyMon_Fly)
            {
                StartCoroutine(Co_JellyMonDrop());
            }
            return;
        }
        if (item.m_Board.m_BottlePanel != null)
        {
            return;             // shut in a bottle until a key bursts
        }
        // A second touch on a different orthogonal neighbour starts the swap; the selection is
        // cleared first so a touch during the swap starts fresh.
        if (m_SelectItem != null && m_SelectItem != item && IsNeighbor(m_SelectItem.m_Board, item.m_Board))
        {
            Item select = m_SelectItem;
            m_SelectItem = null;
            StartCoroutine(Co_Switch(select, item));
        }
        else
        {
            // Touching the selected item again deselects it; any other item, including one that is
            // not a neighbour, becomes the new selection.
            m_SelectItem = m_SelectItem == item ? null : item;
        }
    }

    bool IsNeighbor(Board a, Board b)
    {
        // Manhattan distance 1, so diagonal cells are not neighbours.
        return Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y) == 1;
    }

    void MoveItem(Item item, Board to)
    {
        // Only the destination is updated; the caller must clear or overwrite the source cell's
        // m_Item.
        to.m_Item = item;
        item.m_Board = to;
        item.transform.parent = to.transform;
        item.transform.localPosition = Vector3.zero;
    }

    IEnumerator Co_Switch(Item a, Item b)
    {
        // Both flags block TouchItem until the move finishes or is undone.
        Item.SwitchingTouch = true;
        m_StepType = Utils.StepType.Wait;
        Board ba = a.m_Board;
        Board bb = b.m_Board;
        MoveItem(a, bb);
        MoveItem(b, ba);
        yield return new WaitForSeconds(SwitchTime);

        // a is checked first, so when both items could lead the combination, the one touched first
        // does; matching is checked with both items already in their swapped cells.
        Item main = a.CheckCombine(b.m_ItemType) ? a : (b.CheckCombine(a.m_ItemType) ? b : null);
        // The swap itself is combo 1; Co_Resolve counts cascades on top of it.
        ComboCnt = 1;
        if (main != null)
        {
            // a combination: the partner is used up unless it is a plain item (normal, key, time bomb...) the ability clears
            Item partner = main == a ? b : a;
            AbilityManager.Instance.m_CombineBoard = main.m_Board;
            AbilityManager.Instance.m_CombineColor = partner.m_Color;
            if (partner.m_ItemType >= ItemType.Butterfly && partner.m_ItemType <= ItemType.Rainbow)
            {
                partner.Destroy();
            }
            BrustItem(main, partner.m_ItemType);
            // Each burst reports back through its complete callback, so polling the counter waits
            // for all of them.
            while (m_BrustCount > 0)
            {
                yield return null;
            }
            yield return StartCoroutine(Co_Drop());
        }
        else if (FindMatchGroups().Count == 0)
        {
            // no match: back again, no move spent
            MoveItem(a, ba);
            MoveItem(b, bb);
            yield return new WaitForSeconds(SwitchTime);
            m_StepType = Utils.StepType.Step;
            Item.SwitchingTouch = false;
            AutoPlay();
            yield break;
        }

        // The swapped cells are passed so that a special made by this match goes where the player
        // moved; after a combination, every cascade counts as a further combo.
        yield return StartCoroutine(Co_Resolve(new List<Board> { bb, ba }, main != null));
        EndMove();
    }

    // bursts the matches, makes their special items, drops and refills until nothing matches
    IEnumerator Co_Resolve(List<Board> switched, bool combined)
    {
        while (true)
        {
            // Each round scans the whole board, so matches made by falling or new items are found
            // too.
            List<List<Board>> groups = FindMatchGroups();
            if (groups.Count == 0)
            {
                break;
            }
            // After a plain swap the first round stays at combo 1 and each later cascade adds one,
            // so a swap and two cascades end with ComboCnt 3; after a combination or a jelly drop,
            // every round adds one.
            if (combined)
            {
                ComboCnt++;
            }
            combined = true;

            // Specials are chosen before any burst, because bursting empties the cells whose
            // colour and shape decide them.
            Dictionary<Board, KeyValuePair<ItemType, ColorType>> specials = new Dictionary<Board, KeyValuePair<ItemType, ColorType>>();
            foreach (List<Board> group in groups)
            {
                ItemType type = GetSpecialType(group);
                ColorType color = group[0].m_Item.m_Color;
                if (type != ItemType.None)
                {
                    // The special goes on the first switched cell found in the group, or else the
                    // middle one: a group of five without a switched cell uses index 2.
                    Board at = group.FirstOrDefault(bd => switched.Contains(bd)) ?? group[group.Count / 2];
                    // Groups share no cells after merging, so no two groups pick the same key.
                    specials.Add(at, new KeyValuePair<ItemType, ColorType>(type, type == ItemType.Rainbow ? ColorType.None : color));
                }
                // Jam spreads to the whole group as soon as one of its cells has it.
                if (group.Any(bd => bd.m_IsJamBoard))
                {
                    foreach (Board bd in group)
                    {
                        bd.JamPanelCreate();
                    }
                }
            }
            foreach (List<Board> group in groups)
            {
                foreach (Board bd in group)
                {
                    BrustBoard(bd);
                }
            }
            // Neighbours flagged ArountBrust burst after the matched cells, once each; cells the
            // match already emptied are filtered out because their m_Item is null by now.
            foreach (Board bd in AroundBrustBoards(groups))
            {
                BrustBoard(bd);
            }
            while (m_BrustCount > 0)
            {
                yield return null;
            }
            foreach (KeyValuePair<Board, KeyValuePair<ItemType, ColorType>> special in specials)
            {
                // A special is placed only where the cell came out empty.
                if (special.Key.m_Item == null)
                {
                    CreateItem(special.Key, special.Value.Key, special.Value.Value);
                }
            }
            yield return StartCoroutine(Co_Drop());
            // Later cascade rounds have no switched cells, so their specials go to each group's
            // middle.
            switched = new List<Board>();
        }
        m_MaxCombo = Math.Max(m_MaxCombo, ComboCnt);
    }

    // the items beside a match that burst from it (spirals)
    List<Board> AroundBrustBoards(List<List<Board>> groups)
    {
        // Only the four side neighbours count, and duplicates from matched cells that share a
        // neighbour are removed.
        return groups.SelectMany(g => g).SelectMany(bd => new[] { bd[SQR_DIR.TOP], bd[SQR_DIR.RIGHT], bd[SQR_DIR.BOTTOM], bd[SQR_DIR.LEFT] })
            .Where(bd => bd != null && bd.m_Item != null && bd.m_Item.ArountBrust).Distinct().ToList();
    }

    // five in a line: rainbow; a row and a column: cross; four in a row: Line_Y, in a column: Line_X
    ItemType GetSpecialType(List<Board> group)
    {
        // maxX is the longest horizontal run in the group (the most cells sharing a row), and maxY
        // is the longest vertical one.
        int maxX = group.GroupBy(bd => bd.Y).Max(g => g.Count());
        int maxY = group.GroupBy(bd => bd.X).Max(g => g.Count());
        if (maxX >= 5 || maxY >= 5)
        {
            return ItemType.Rainbow;
        }
        // An L or T made of two threes merged by FindMatchGroups, such as a row of three and a
        // column of three sharing a corner, gives maxX 3 and maxY 3 and so a cross.
        if (maxX >= 3 && maxY >= 3)
        {
            return ItemType.Line_C;
        }
        // Four across makes Line_Y and four down makes Line_X; a plain three returns None.
        if (maxX == 4)
        {
            return ItemType.Line_Y;
        }
        if (maxY == 4)
        {
            return ItemType.Line_X;
        }
        return ItemType.None;
    }

    // lines of three or more of one colour; lines that share a board are one group
    public List<List<Board>> FindMatchGroups()
    {
        List<List<Board>> lines = new List<List<Board>>();
        // dir 0 scans rows (x varies along row i), and dir 1 scans columns (y varies).
        for (int dir = 0; dir < 2; dir++)
        {
            for (int i = 0; i < MatchDefine.MaxY; i++)
            {
                List<Board> line = new List<Board>();
                // j runs one past the end with bd null, which closes the last run so a line
                // touching the edge is kept.
                for (int j = 0; j <= MatchDefine.MaxX; j++)
                {
                    Board bd = j < MatchDefine.MaxX ? (dir == 0 ? m_Boards[j, i] : m_Boards[i, j]) : null;
                    // A cell extends the current run only if its colour equals the colour of the
                    // run's first cell; items with ColorType.None break runs.
                    if (bd != null && bd.m_Item != null && bd.m_Item.m_Color != ColorType.None
                        && line.Count > 0 && line[0].m_Item.m_Color == bd.m_Item.m_Color)
                    {
                        line.Add(bd);
                        continue;
                    }
                    if (line.Count >= 3)
                    {
                        lines.Add(line);
                    }
                    line = new List<Board>();
                    // After a break the current cell starts a new run, so R R G G G followed by
                    // the end gives one line of the three Gs.
                    if (bd != null && bd.m_Item != null && bd.m_Item.m_Color != ColorType.None)
                    {
                        line.Add(bd);
                    }
                }
            }
        }

        List<List<Board>> groups = new List<List<Board>>();
        foreach (List<Board> line in lines)
        {
            // Each new line absorbs every existing group it overlaps, so a cell where several
            // lines cross ends up in one group; Union keeps each cell once.
            List<Board> merged = new List<Board>(line);
            foreach (List<Board> group in groups.Where(g => g.Intersect(line).Any()).ToList())
            {
                merged = merged.Union(group).ToList();
                groups.Remove(group);
            }
            groups.Add(merged);
        }
        return groups;
    }

    // the item here bursts: mission, score, its own burst; it leaves the board at once
    public void BrustBoard(Board bd)
    {
        Item item = bd.m_Item;
        // Jelly mons never burst this way, and empty cells are ignored, so callers may pass cells
        // that are already cleared.
        if (item == null || item is JellyMon)
        {
            return;
        }
        BrustItem(item, ItemType.None);
    }

    void BrustItem(Item item, ItemType combinetype)
    {
        // The cell is emptied at once, before the animation, so drops and later matching treat it
        // as free.
        item.m_Board.m_Item = null;
        // Each increment is paired with the decrement inside complete, which is handed to the
        // item's burst.
        m_BrustCount++;
        JellyMonEat(item);
        item.m_Conbinetype = combinetype;
        item.MissionApply();
        // Score is added when the burst starts, not when its animation ends.
        m_Score += item.GetDestoryScore(true);
        Action complete = () =>
        {
            m_BrustCount--;
            item.Destroy();
        };
        if (combinetype == ItemType.None)
        {
            item.Brust(complete);
        }
        else
        {
            item.CombineBrust(combinetype, complete);
        }
    }

    // a jelly mon of the item's colour beside it, not full yet, eats it
    void JellyMonEat(Item item)
    {
        // Checks the side cells in index order and feeds only the first jelly mon of the item's
        // colour that is not yet full.
        for (int d = (int)SQR_DIR.TOP; d <= (int)SQR_DIR.LEFT; d++)
        {
            JellyMon jelly = item.m_Board[d] == null ? null : item.m_Board[d].m_Item as JellyMon;
            if (jelly != null && jelly.m_Color == item.m_Color && !jelly.m_IsFull)
            {
                jelly.EatCount();
                jelly.Animation_Eat();
                return;
            }
        }
    }

    // the full jelly mon flies to the target and clears around it; the board falls and refills, no move spent
    IEnumerator Co_JellyMonDrop()
    {
        // Input stays blocked until the flight and any bursts it caused have ended.
        m_StepType = Utils.StepType.Wait;
        while (JellyMon.JellyMon_Fly || m_BrustCount > 0)
        {
            yield return null;
        }
        yield return StartCoroutine(Co_Drop());
        // Co_Resolve runs with combined true, so the first cascade already makes combo 2, and
        // EndMove(false) spends no move.
        ComboCnt = 1;
        yield return StartCoroutine(Co_Resolve(new List<Board>(), true));
        EndMove(false);
    }

    // items fall along Drop, new ones come in at the top
    IEnumerator Co_Drop()
    {
        for (int x = 0; x < MatchDefine.MaxX; x++)
        {
            // Each column is filled from the bottom (largest y) upward, so items pulled down leave
            // holes higher up that later steps fill.
            for (int y = MatchDefine.MaxY - 1; y >= 0; y--)
            {
                Board bd = m_Boards[x, y];
                if (bd.m_Item != null)
                {
                    continue;
                }
                Board from = bd.Drop;
                // Empty cells along the chain are skipped: with y 7 and y 6 empty and an item at y
                // 5, that item moves straight to 7, and y 6 then takes from y 4 or higher.
                while (from != null && from.m_Item == null)
                {
                    from = from.Drop;
                }
                if (from != null)
                {
                    Item item = from.m_Item;
                    from.m_Item = null;
                    MoveItem(item, bd);
                }
                else
                {
                    // With nothing left above, a new random normal item fills the cell; new items
                    // may form matches, which Co_Resolve finds next.
                    CreateItem(bd, ItemType.Normal, RandomColor());
                }
            }
        }
        // One wait covers the whole drop, not one per item.
        yield return new WaitForSeconds(DropTime);
    }

    // one move is spent (not by the jelly mon); then clear, fail or the next move
    void EndMove(bool move = true)
    {
        // A jelly mon drop passes false and spends nothing.
        m_CSD.limit_Move -= move ? 1 : 0;
        if (move && SwitchingApply != null)
        {
            SwitchingApply();
        }
        UI_ThreeMatch.Instance.UIUpdate();
        GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Combo, ComboCnt);

        // Clear is checked before fail, so clearing the stage on the last move counts as a clear.
        if (MissionManager.Instance.IsClear())
        {
            StartCoroutine(Co_StageClear());
        }
        else if (m_CSD.limit_Move <= 0 || m_ListBoard.Any(bd => bd.m_Item is TimeBombItem && bd.m_Item.m_Value <= 0))
        {
            // Reached when the moves run out, or when any time bomb's value is at or below zero
            // even with moves left.
            StartCoroutine(Co_StageFail());
        }
        else
        {
            // Cell states are refreshed before input reopens.
            BoardStateUpdate();
            m_StepType = Utils.StepType.Step;
            Item.SwitchingTouch = false;
            AutoPlay();
        }
    }

    // with AutoPlayManager in the scene, the board waiting for a move gets the one it chooses
    void AutoPlay()
    {
        if (AutoPlayManager.Instance != null)
        {
            StartCoroutine(Co_AutoPlay());
        }
    }

    IEnumerator Co_AutoPlay()
    {
        // The wait scales with AutoPlayManager.DelayTimeScale: 0.5 s at scale 1 and 0.25 s at
        // scale 0.5.
        yield return new WaitForSeconds(AutoPlayDelay * AutoPlayManager.DelayTimeScale);
        AutoPlayManager.Instance.FindMachDatas();
        AutoMatchData data = AutoPlayManager.Instance.GetAutoMatchData();
        if (data != null)
        {
            // Two touches make a swap: the first selects SwapA, and the second swaps it with SwapB
            // if the two are neighbours.
            TouchItem(data.SwapA);
            TouchItem(data.SwapB);
        }
    }

    IEnumerator Co_StageClear()
    {
        m_MatchState = MatchState.End;
        GameData data = GameManager.Instance.m_GameData;
        // A clear gives at least one star; star_Score[i] for i from 1 is the score needed for i +
        // 1 stars, so entry 0 is never read. With entries 1 and 2 at 1000 and 2000, a score of
        // 1500 gives 2 stars.
        m_Star = 1;
        for (int i = 1; m_CSD.star_Score != null && i < m_CSD.star_Score.Count; i++)
        {
            if (m_Score >= m_CSD.star_Score[i])
            {
                m_Star = i + 1;
            }
        }

        SSD ssd = data.SSD_GetData(m_StageIndex);
        int before = ssd.BestStartCnt;
        ssd.BestScore = Math.Max(ssd.BestScore, m_Score);
        // The saved record keeps the best score and the best star count; FailCount restarts at 0
        // while the totals keep growing.
        ssd.BestStartCnt = Math.Max(before, m_Star);
        ssd.TotalClearCnt++;
        ssd.FailCount = 0;
        data.SSD_Save(m_StageIndex, ssd);
        // MyStar grows only by the improvement: a best of 2 followed by 3 stars adds 1, while a
        // worse run adds 0.
        data.MyStar += ssd.BestStartCnt - before;
        SecurityPlayerPrefs.SetInt("MyStar", data.MyStar);

        // Only clearing the stage numbered one past StageItemManager.TotalnowStage sets
        // newstageclear and rewardstar.
        if (StageItemManager.Instance != null && m_StageIndex == StageItemManager.Instance.TotalnowStage + 1)
        {
            GameManager.Instance.newstageclear = true;
            StageItemManager.Instance.rewardstar = m_Star;
        }

        GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Stage, m_StageIndex);
        GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Star, data.MyStar);
        GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Score, m_Score);
        // The score leaderboard is sent only when this run beats the saved best; stars and max
        // combo are sent on every clear.
        if (m_Score > data.MyBestScore)
        {
            GameManager.Instance.GPGS_LeaderBoardUpdate(0, m_Score);
        }
        GameManager.Instance.GPGS_LeaderBoardUpdate(2, data.MyStar);
        GameManager.Instance.GPGS_LeaderBoardUpdate(3, m_MaxCombo);
        Analytics_GameEnd(true);
        UI_ThreeMatch.Instance.UIUpdate();

        // The one-second pause leaves the result showing before EndGame returns to the world map.
        yield return new WaitForSeconds(1f);
        EndGame();
    }

    IEnumerator Co_StageFail()
    {
        m_MatchState = MatchState.End;
        StageFailCount(false);
        Analytics_GameEnd(false);
        UI_ThreeMatch.Instance.UIUpdate();

        yield return new WaitForSeconds(1f);
        EndGame();
    }

    // back to the world map
    public void EndGame()
    {
        // Stops every coroutine, including a caller such as Co_StageClear, and reopens touch so
        // that nothing from this stage keeps running.
        StopAllCoroutines();
        m_MatchState = MatchState.End;
        Item.SwitchingTouch = false;
        GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
    }

    // a failed play: replay when the player replays before the moves ran out
    public void StageFailCount(bool replay)
    {
        SSD ssd = GameManager.Instance.m_GameData.SSD_GetData(m_StageIndex);
        // FailCount counts fails since the last clear, which resets it, while TotalFailCnt never
        // resets; replay only changes the log line.
        ssd.FailCount++;
        ssd.TotalFailCnt++;
        GameManager.Instance.m_GameData.SSD_Save(m_StageIndex, ssd);
        Debug.Log("StageFailCount " + m_StageIndex + (replay ? " (replay)" : "") + " : " + ssd.FailCount);
    }

    public void Analytics_GameEnd(bool clear)
    {
        // limit_Move here is the number of moves still left at the end.
        GoogleAnalytics_Manager.Instance.LogEvent_GameEnd(m_StageIndex, clear, m_Score, m_CSD.limit_Move);
    }
}
