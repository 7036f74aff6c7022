/*
 * Chooses a swap for automatic play on a match-three board. FindMachDatas scans each board cell
 * whose item can move and match. For each neighbour swap that would form a line or a special-item
 * combination, it builds an AutoMatchData candidate. Each candidate gets a mission weight and a
 * burst count by walking the cells the resulting blast would reach. GetAutoMatchData runs four
 * selectors in a fixed order and returns the first pick, or a random candidate if none picks. The
 * blast walks share the visited lists CheckBrustBoards and CheckBrustAroundBoards, which
 * GetTotalBrustCount clears before each pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AutoPlayManager : MonoBehaviour {

    /// <summary>
    /// Points at the most recently awakened component.
    /// </summary>
    public static AutoPlayManager Instance;
    /// <summary>
    /// The selectors write this and GetAutoMatchData reads it. FindMachDatas resets it to null, so
    /// it must run before GetAutoMatchData or an earlier pick can be returned again.
    /// </summary>
    private AutoMatchData ChoseData;

    private int recursionCount = 0;
    public int TimeBombLimit = 5;

    public int LoopCount = 1;
    public static float DelayTimeScale = 1;

    private List<Action> PriorityActionList = new List<Action>();
    private List<AutoMatchData> AutoMatchDatas = new List<AutoMatchData>();
    /// <summary>
    /// Cells already scored for the candidate being evaluated. It stops double counting and ends
    /// the recursion when blasts chain into each other.
    /// </summary>
    private List<Board> CheckBrustBoards = new List<Board>();
    /// <summary>
    /// Neighbour cells already scored as side damage in the current pass.
    /// </summary>
    private List<Board> CheckBrustAroundBoards = new List<Board>();

    /// <summary>
    /// Replaced from MissionManager at each FindMachDatas call.
    /// </summary>
    private List<MissionInfo> MissionInfos = new List<MissionInfo>();
    /// <summary>
    /// Item types SpecialBlockMaching tries, in order. The first type that has any candidate wins.
    /// </summary>
    public List<ItemType> MatchPriority = new List<ItemType>();

    private void Awake() {
        Instance = this;
        // Selector order is pick order: combination priority, then mission weight, then burst
        // count, then the MatchPriority list.
        PriorityActionList.Add(PriorityMaching);
        PriorityActionList.Add(MissionMaching);
        PriorityActionList.Add(MaxBurstMaching);
        PriorityActionList.Add(SpecialBlockMaching);
    }

    /// <summary>
    /// Keeps the highest MissionWeight above zero. On an equal weight, a candidate whose
    /// MatchingType has a larger enum value replaces the earlier pick. If every weight is 0,
    /// ChoseData stays null and the next selector runs.
    /// </summary>
    private void MissionMaching() {
        int maxMissionWeight = 0;
        int maxMatchingPriority = 0;
        for(int i=0; i<AutoMatchDatas.Count; ++i) {
            if(maxMissionWeight < AutoMatchDatas[i].MissionWeight) {
                maxMatchingPriority = (int)AutoMatchDatas[i].MatchingType;
                maxMissionWeight = AutoMatchDatas[i].MissionWeight;
                ChoseData = AutoMatchDatas[i];
            } else if(maxMissionWeight != 0 && maxMissionWeight <= AutoMatchDatas[i].MissionWeight && maxMatchingPriority < (int)AutoMatchDatas[i].MatchingType) {
                maxMatchingPriority = (int)AutoMatchDatas[i].MatchingType;
                maxMissionWeight = AutoMatchDatas[i].MissionWeight;
                ChoseData = AutoMatchDatas[i];
            }
        }

        if(ChoseData != null) {
            Debug.Log("(" + ChoseData.SwapA + "," + ChoseData.SwapB + ") : maxMissionWeight_" + maxMissionWeight);
        }
    }

    private void MaxBurstMaching() {
        // Only a BurstCount above 3 can set ChoseData. Ties at the running maximum go to the
        // larger MatchingType value.
        int maxBurstCount = 3;  // 최소값이 3임. Normal 매칭은 3개여서
        int maxMatchingPriority = 0;
        for(int i=0; i<AutoMatchDatas.Count; ++i) {
            if(maxBurstCount < AutoMatchDatas[i].BurstCount) {
                maxBurstCount = AutoMatchDatas[i].BurstCount;
                maxMatchingPriority = (int)AutoMatchDatas[i].MatchingType;
                ChoseData = AutoMatchDatas[i];
            } else if(maxBurstCount != 0 && maxBurstCount <= AutoMatchDatas[i].BurstCount && maxMatchingPriority < (int)AutoMatchDatas[i].MatchingType) {
                maxMatchingPriority = (int)AutoMatchDatas[i].MatchingType;
                maxBurstCount = AutoMatchDatas[i].BurstCount;               
                ChoseData = AutoMatchDatas[i];
            }
        }

        if(ChoseData != null) {
            Debug.Log("(" + ChoseData.SwapA + "," + ChoseData.SwapB + ") : maxBurstCount_" + maxBurstCount);
        }
    }

    /// <summary>
    /// List.Find returns the earliest candidate of each type. Because FindMachDatas scans boards
    /// from the last index down, that is the candidate from the highest-index cell.
    /// </summary>
    private void SpecialBlockMaching() {

        for(int i=0; i<MatchPriority.Count; ++i) {
            ChoseData = AutoMatchDatas.Find(d => d.MatchingType == MatchPriority[i]);
            if(ChoseData != null)
                break;
        }

        if(ChoseData != null) {
            Debug.Log("(" + ChoseData.SwapA + "," + ChoseData.SwapB + ") : MatchingType" + ChoseData.MatchingType);
        }

    }

    /// <summary>
    /// Only Priority above 0 qualifies. In FindMachDatas that means combination swaps with priority
    /// 3. Plain matches and rainbow-with-normal swaps carry 0 and are never picked here.
    /// </summary>
    private void PriorityMaching() {

        int maxPriority = 0;
        int maxMatchingPriority = 0;

        for(int i = 0; i < AutoMatchDatas.Count; i++) {

            if(maxPriority < AutoMatchDatas[i].Priority) {
                maxPriority = AutoMatchDatas[i].Priority;
                maxMatchingPriority = (int)AutoMatchDatas[i].MatchingType;
                ChoseData = AutoMatchDatas[i];
            } else if(maxPriority != 0 && maxPriority <= AutoMatchDatas[i].Priority && maxMatchingPriority < (int)AutoMatchDatas[i].MatchingType) {
                maxMatchingPriority = (int)AutoMatchDatas[i].MatchingType;
                maxPriority = AutoMatchDatas[i].Priority;
                ChoseData = AutoMatchDatas[i];
            }
        
        }
    }

    /// <summary>
    /// Returns null when there are no candidates. Random.Range with integer bounds excludes the
    /// upper bound, so the fallback picks an index from 0 to Count-1.
    /// </summary>
    public AutoMatchData GetAutoMatchData() {
        if(AutoMatchDatas.Count >= 1) {
            for(int i=0; i<PriorityActionList.Count; ++i) {
                PriorityActionList[i].Invoke();
                if(ChoseData != null) {
                    return ChoseData;
                }
            }
            return AutoMatchDatas[UnityEngine.Random.Range(0, AutoMatchDatas.Count)];
        } else {
            Debug.Log("뭐라고? 왜 아무것도 없어?");
            return null;
        }
    }

    /// <summary>
    /// Candidates typed None are discarded.
    /// </summary>
    private void AddMatchData(AutoMatchData data) {
        if(data.MatchingType != ItemType.None) {
            AutoMatchDatas.Add(data);
        }
    }    

    /// <summary>
    /// Rebuilds the candidate list from scratch. For each movable, matchable cell and each
    /// orthogonal neighbour, it tests moving this cell's colour into the neighbour and, separately,
    /// swapping the two items as a combination. A pair is reached from both of its cells, so a
    /// combination can be listed twice.
    /// </summary>
    public void FindMachDatas() {
        ChoseData = null;
        AutoMatchDatas.Clear();

        Board bd;
        // Refreshed here so the weights reflect the current missions.
        MissionInfos = MissionManager.Instance.List_MsInfo_PC;
        for(int k = MatchManager.Instance.m_ListBoard.Count - 1; k >= 0; --k) {
            bd = MatchManager.Instance.m_ListBoard[k];
            if(bd.IsNowItemSwitch && bd.IsNowItemMatch) {                
                for(SQR_DIR dir = SQR_DIR.TOP; dir <= SQR_DIR.LEFT; ++dir) {
                    // GetReverseSQR(dir) is the direction from the neighbour back to this cell,
                    // the side the run scan must skip.
                    AutoMatchData data = GetPossibleMatch(bd[dir], bd.m_Item.m_Color, GetReverseSQR(dir));
                    if(data != null) {
                        AddMatchData(data);
                    }
                    if(IsPossibleCombin(bd,bd[dir])) {
                        // Combinations default to CondItem_Last with priority 3, so
                        // PriorityMaching takes them. A rainbow paired with a normal piece is
                        // retyped Normal with priority 0, which leaves it to later selectors or
                        // the random fallback.
                        ItemType type = ItemType.CondItem_Last;
                        int priority = 3;
                        int burstCount = 0;

                        if(bd.m_Item != null && bd.m_Item.m_ItemType == ItemType.Rainbow && 
                            bd[dir].m_Item != null && bd[dir].m_Item.m_ItemType == ItemType.Normal ||
                            bd.m_Item != null && bd.m_Item.m_ItemType == ItemType.Normal && 
                            bd[dir].m_Item != null && bd[dir].m_Item.m_ItemType == ItemType.Rainbow) {
                            type = ItemType.Normal;
                            priority = 0;
                        }

                        // A mission weight and burst count of 0 keep combinations out of
                        // MissionMaching and MaxBurstMaching.
                        AddMatchData(new AutoMatchData(bd.m_Item, bd[dir].m_Item, type, 0, burstCount, priority));
                    }
                }
            }
        }//for

    }//funtion

    /// <summary>
    /// 매칭가능여부 및 가중치
    /// </summary>
    /// <param name="bd"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    private AutoMatchData GetPossibleMatch(Board bd, ColorType color, SQR_DIR exception) {
        // bd is the destination cell, color is the incoming colour and exception points back to
        // the cell being vacated. The run toward exception is left out of the axis sums, because
        // that cell holds the moving piece. A match needs 2 on one axis. Example: moving right
        // into bd (exception LEFT), X is counts[RIGHT] alone, while TOP 1 plus BOTTOM 1 gives Y 2
        // and a match.
        int XmatchWaitCount = 0;
        int YmatchWaitCount = 0;
        ItemType type = ItemType.None;
        int missionWeight = 0;
        int brustCount = 0;
        // A null neighbour yields no candidate.
        if(bd == null)
            return null;

        if(bd.IsNowItemSwitch) {
            List<int> counts = new List<int>();
            // Filled by FindMatches_Dir_Recursive. It only matters for Jam missions in
            // GetBoardMissionWeight.
            bool isJamExistence = false;

            for(SQR_DIR dir = SQR_DIR.TOP; dir <= SQR_DIR.LEFT; ++dir) {
                // counts[k] holds the run for direction TOP+k, which is why later reads use the
                // enum value minus one.
                counts.Add(bd.FindMatches_Dir_Recursive(color, dir, ref isJamExistence, 0));
            }

            /// 타입 체크            
            type = GetMachingType(counts, exception, bd, color);

            /// 방향 체크            
            if(exception != SQR_DIR.LEFT) {
                XmatchWaitCount += counts[(int)SQR_DIR.LEFT - 1];
            }
            if(exception != SQR_DIR.RIGHT) {
                XmatchWaitCount += counts[(int)SQR_DIR.RIGHT - 1];
            }
            if(exception != SQR_DIR.TOP) {
                YmatchWaitCount += counts[(int)SQR_DIR.TOP - 1];
            }
            if(exception != SQR_DIR.BOTTOM) {
                YmatchWaitCount += counts[(int)SQR_DIR.BOTTOM - 1];
            }

            //매치가 되는 보드의 카운트 3개 체크//이동할 블록이 매치에 참여하는지 검증
            if(YmatchWaitCount >= 2 || XmatchWaitCount >= 2) {
                // The vacated cell's item becomes the second swap partner in the result, so that
                // cell must exist.
                if(bd[exception] != null) {

                    ///// 중요 //////
                    /// 주의 할 것은 자기 자신을 건너뛰고 가야 함
                    /// Cross 할 때는 X축과 Y축 전부 다 검출함
                    
                    /// missionChe true -> 미션 가중치  false -> 방해 가중치
                    missionWeight = GetTotalBrustCount(counts, exception, bd, type==ItemType.Butterfly, true, isJamExistence);

                    /// 방해물 터지는 체크
                    brustCount = GetTotalBrustCount(counts, exception, bd, type == ItemType.Butterfly, false, isJamExistence);

                    // Priority 0 keeps plain matches out of PriorityMaching.
                    return new AutoMatchData(bd.m_Item, bd[exception].m_Item, type, missionWeight, brustCount, 0);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Tests the most valuable shape first, so reordering the tests changes results. checkdir is
    /// the side facing the vacated cell, and its right and left are the perpendicular sides (TOP
    /// gives RIGHT and LEFT). Sides of 2 and 2 give Rainbow. A checkdir run of 2 with each side at
    /// least 1 gives Line_C, and with one side at 2 gives Bomb. Sides of 2 and 1 give Line_Y for a
    /// vertical checkdir and Line_X for a horizontal one. A run of 1 beside a same-colour diagonal
    /// gives Butterfly.
    /// </summary>
    private ItemType GetMachingType(List<int> counts, SQR_DIR checkdir, Board bd, ColorType color) {

        /// 레인보우
        if(counts[(int)GetRightSQR(checkdir) - 1] == 2 && counts[(int)GetLeftSQR(checkdir) - 1] == 2) {
            return ItemType.Rainbow;
        }

        /// LineCross
        if(counts[(int)checkdir - 1] == 2 && counts[(int)GetRightSQR(checkdir) - 1] >= 1 && counts[(int)GetLeftSQR(checkdir) - 1] >= 1) {
            return ItemType.Line_C;
        }

        /// LineCross - 폭탄 생성
        if(counts[(int)checkdir - 1] == 2) {
            if(counts[(int)GetRightSQR(checkdir) - 1] >= 2 || counts[(int)GetLeftSQR(checkdir) - 1] >= 2) {
                return ItemType.Bomb;
            }
        }

        /// Line_X / Y
        if(checkdir == SQR_DIR.TOP || checkdir == SQR_DIR.BOTTOM) {
            // Example: checkdir TOP, counts TOP 0, RIGHT 2, LEFT 1: the earlier tests fail and
            // this returns Line_Y.
            if(counts[(int)GetRightSQR(checkdir) - 1] >= 2 && counts[(int)GetLeftSQR(checkdir) - 1] >= 1 ||
                counts[(int)GetRightSQR(checkdir) - 1] >= 1 && counts[(int)GetLeftSQR(checkdir) - 1] >= 2) {
                return ItemType.Line_Y;
            }
        }

        if(checkdir == SQR_DIR.LEFT || checkdir == SQR_DIR.RIGHT) {
            if(counts[(int)GetRightSQR(checkdir) - 1] >= 2 && counts[(int)GetLeftSQR(checkdir) - 1] >= 1 ||
                counts[(int)GetRightSQR(checkdir) - 1] >= 1 && counts[(int)GetLeftSQR(checkdir) - 1] >= 2) {
                return ItemType.Line_X;
            }
        }

        /// 나비
        if(counts[(int)checkdir - 1] == 1 && counts[(int)GetRightSQR(checkdir) - 1] == 1 && CheckTopRightItemColor(checkdir, bd, color) ||
            counts[(int)checkdir - 1] == 1 && counts[(int)GetLeftSQR(checkdir) - 1] == 1 && CheckTopLeftItemColor(checkdir, bd, color)) {
            return ItemType.Butterfly;
        }

        return ItemType.Normal;
    }

    /// <summary>
    /// 고려되는 대상
    /// 폭발피스 카운팅(폭발피스끼리 맞춘다면 따로 체크하지 않고 각 상황당 몇개인지만 체크)
    /// 4개,5개 생성 되는 폭발피스도 따로 체크. (미션 더 잘되는 해당 타입 우선 선택 유도)
    /// 미션 더 잘되는 쪽 선택
    /// </summary>
    /// <param name="counts"></param>
    /// <param name="checkdir"></param>
    /// <param name="bd"></param>
    /// <param name="missionChe">미션 체크 여부(방해물 체크 하려면 FALSE 넣어)</param>
    /// <returns></returns>
    private int GetTotalBrustCount(List<int> counts, SQR_DIR checkdir, Board bd, bool isButterfly, bool missionChe, bool isJamExistence = false) {
        // Clearing both visited lists makes each candidate's mission pass and obstacle pass start
        // empty. Cells scored are: two beyond bd toward checkdir when that run is 2; the
        // perpendicular runs, one or two cells each, when their total is at least 2; and bd
        // itself. Example: RIGHT 1 with LEFT 1 adds one cell per side, while RIGHT 1 alone adds
        // none.
        CheckBrustBoards.Clear();
        CheckBrustAroundBoards.Clear();
        int bCnt = 0;
        if(counts[(int)checkdir - 1] == 2) {
            bCnt = bCnt + GetBrustCount(bd[checkdir], missionChe, false, isJamExistence);
            bCnt = bCnt + GetBrustCount(bd[checkdir][checkdir], missionChe, false, isJamExistence);
        }

        if(counts[(int)GetRightSQR(checkdir) - 1] + counts[(int)GetLeftSQR(checkdir) - 1] >= 2) {
            if(counts[(int)GetRightSQR(checkdir) - 1] >= 2) {
                bCnt = bCnt + GetBrustCount(bd[GetRightSQR(checkdir)], missionChe, false, isJamExistence);
                bCnt = bCnt + GetBrustCount(bd[GetRightSQR(checkdir)][GetRightSQR(checkdir)], missionChe, false, isJamExistence);
            } else if(counts[(int)GetRightSQR(checkdir) - 1] >= 1) {
                bCnt = bCnt + GetBrustCount(bd[GetRightSQR(checkdir)], missionChe, false, isJamExistence);
            }

            if(counts[(int)GetLeftSQR(checkdir) - 1] >= 2) {
                bCnt = bCnt + GetBrustCount(bd[GetLeftSQR(checkdir)], missionChe, false, isJamExistence);
                bCnt = bCnt + GetBrustCount(bd[GetLeftSQR(checkdir)][GetLeftSQR(checkdir)], missionChe, false, isJamExistence);
            } else if(counts[(int)GetLeftSQR(checkdir) - 1] >= 1) {
                bCnt = bCnt + GetBrustCount(bd[GetLeftSQR(checkdir)], missionChe, false, isJamExistence);
            }
        }

        /// 실제 매칭되는 보드
        bCnt = bCnt + GetBrustCount(bd, missionChe, isJamExistence: isJamExistence);
        return bCnt;
    }

    /// <summary>
    /// 폭탄 아이템은 루프 재펻 무조건 필요
    /// </summary>
    /// <param name="bd"></param>
    /// <param name="missionChe"></param>
    /// <returns></returns>
    private int GetBrustCount(Board bd, bool missionChe, bool isAroundBrust = false, bool isJamExistence = false) {
        // Visited or empty cells score 0. Otherwise the cell and its neighbours are weighted, by
        // mission when missionChe is set or by obstacle counts when it is not. The cell is marked
        // visited before the item type is checked, so a bomb that reaches a line piece recurses
        // without revisiting. Recursive calls pass the reached item's ArountBrust, which turns off
        // neighbour scoring for it, and leave isJamExistence false.
        int count = 0;
        if(CheckBrustBoards.Contains(bd) || bd.m_Item == null) {
            return count;
        }

        // 주위 판떼기                                
        if(!CheckBrustBoards.Contains(bd)) {
            if(missionChe) {
                count = count + GetBoardMissionWeight(bd, isJamExistence);
                count = count + GetAroundMissionWeight(bd, isAroundBrust);
            } else {
                count = count + GetBoardBrustCount(bd);
                count = count + GetAroundBrustCount(bd, isAroundBrust);
            }
            CheckBrustBoards.Add(bd);
        }        

        switch(bd.m_Item.m_ItemType) {
            case ItemType.Bomb:
                // The loop runs once, with radius 1.
                for(int p = 0; p < 1; p++) {
                    List<Board> bds = bd.GetBoardAround(p+1, true);
                    for(int i = 0; i < bds.Count; i++) {
                        if(bds[i] != null && !CheckBrustBoards.Contains(bds[i]) && bds[i].m_Item != null) {
                            count = count + GetBrustCount(bds[i], missionChe, bds[i].m_Item.ArountBrust);
                        }
                    }
                }
                break;
            case ItemType.Line_Y:
                List<SQR_DIR> dirs_Y = new List<SQR_DIR> {
                    SQR_DIR.TOP, SQR_DIR.BOTTOM
                };
                count = count + GetLineMissionWeight(bd, dirs_Y, missionChe);
                break;
            case ItemType.Line_X:
                List<SQR_DIR> dirs_X = new List<SQR_DIR> {
                    SQR_DIR.RIGHT, SQR_DIR.LEFT
                };
                count = count + GetLineMissionWeight(bd, dirs_X, missionChe);
                break;
            case ItemType.Line_C:
                List<SQR_DIR> dirs_C = new List<SQR_DIR> {
                    SQR_DIR.TOPLEFT, SQR_DIR.TOPRIGHT,SQR_DIR.BOTTOMLEFT,SQR_DIR.BOTTOMRIGHT
                };
                count = count + GetLineMissionWeight(bd, dirs_C, missionChe);
                break;
            case ItemType.Butterfly:
                // A butterfly adds a flat 1 instead of walking an area.
                count++;
                break;
        }

        return count;
    }

    /// <summary>
    /// Collects every cell GetBoardDir returns for each direction and scores the unvisited,
    /// non-empty ones through GetBrustCount. A reached special item therefore continues the chain.
    /// </summary>
    private int GetLineMissionWeight(Board bd, List<SQR_DIR> dirs, bool missionChe) {
        int c = 0;
        List<Board> bdList = new List<Board>();
        for(int i = 0; i < dirs.Count; i++) {
            bdList.AddRange(bd.GetBoardDir(dirs[i]));
        }
        for(int i = 0; i < bdList.Count; i++) {
            if(bdList[i] != null && !CheckBrustBoards.Contains(bdList[i]) && bdList[i].m_Item != null) {
                c = c + GetBrustCount(bdList[i], missionChe, bdList[i].m_Item.ArountBrust);
            } 
        }
        return c;
    }

    /// <summary>
    /// 주변 판떼기 개수
    /// </summary>
    /// <param name="bd"></param>
    /// <param name="isAroundBrust"></param>
    /// <returns></returns>
    private int GetAroundMissionWeight(Board bd, bool isAroundBrust) {
        // For order-style missions, each orthogonal neighbour adds 1 when ItemAroundSameKind
        // matches, plus its PanelAroundSameKind count. Cracker also passes this cell's item
        // colour. isAroundBrust true skips neighbours entirely. Food adds at most 1 if any item
        // along the Drop chain has the Food mission type. Jam adds nothing here.
        int c = 0;
        // The snapshot is taken on entry, so neighbours counted in earlier calls are skipped. A
        // neighbour added during this call can still count once for each further mission info.
        List<Board> checkedBoards = new List<Board>(CheckBrustAroundBoards);
        foreach(MissionInfo info in MissionInfos) {
            switch(info.type) {
                case MissionType.OrderN:
                case MissionType.OrderS:
                case MissionType.Wafer:
                case MissionType.Bear:
                case MissionType.IceCream:
                case MissionType.Stele:
                    for(int i = (int)SQR_DIR.TOP; i <= (int)SQR_DIR.LEFT; i++) {
                        if(!checkedBoards.Contains(bd[i]) && bd[i] != null && !isAroundBrust) {
                            c = c + ((bd[i].ItemAroundSameKind(info.kind)) ? 1 : 0);

                            /// 크래커는 특별케이스 (색상체크)
                            if(info.kind == MissionKind.Cracker) {
                                c = c + bd[i].PanelAroundSameKind(info.kind, bd.m_Item.m_Color);
                            } else {
                                c = c + bd[i].PanelAroundSameKind(info.kind);
                            }

                            CheckBrustAroundBoards.Add(bd[i]);
                        }
                    }
                    break;
                case MissionType.Food:
                    for(Board tempbd = bd.Drop; tempbd != null; tempbd = tempbd.Drop) {
                        if(tempbd.m_Item != null && tempbd.m_Item.GetMissionType == MissionType.Food) {
                            c++;
                            break;
                        }
                    }
                    break;
                case MissionType.Jam:
                    break;
            }
        }
        return c;
    }

    /// <summary>
    /// 현재 보드 미션 체크
    /// </summary>
    /// <param name="bd"></param>
    /// <returns></returns>
    private int GetBoardMissionWeight(Board bd, bool isJamExistence = false) {
        // isChecked is read once, before the loop, so marking bd inside it does not stop later
        // mission infos from counting bd too. Jam adds 1 only when isJamExistence is set and bd is
        // not m_IsJamBoard.
        int c = 0;
        bool isChecked = CheckBrustBoards.Contains(bd);
        foreach(MissionInfo info in MissionInfos) {
            switch(info.type) {
                case MissionType.OrderN:
                case MissionType.OrderS:
                case MissionType.Wafer:
                case MissionType.Bear:
                case MissionType.IceCream:
                case MissionType.Stele:
                    if(!isChecked) {
                        c = c + ((bd.ItemSameKind(info.kind)) ? 1 : 0);
                        c = c + bd.PanelSameKind(info.kind);
                        CheckBrustBoards.Add(bd);
                    }
                    break;
                case MissionType.Food:
                    for(Board tempbd = bd.Drop; tempbd != null; tempbd = tempbd.Drop) {
                        if(tempbd.m_Item != null && tempbd.m_Item.GetMissionType == MissionType.Food) {
                            c++;
                            break;
                        }
                    }
                    break;
                case MissionType.Jam:
                    if(isJamExistence && !bd.m_IsJamBoard) {
                        c++;
                    }
                    break;
            }
        }
        return c;
    }

    /// <summary>
    /// 주위 방애물 터지는 개수(패널 제외)
    /// </summary>
    /// <param name="bd"></param>
    /// <param name="isAroundBrust"></param>
    /// <returns></returns>
    private int GetAroundBrustCount(Board bd, bool isAroundBrust) {
        // Unlike the mission version, this checks the live list, so a neighbour counts at most
        // once per pass: 1 if IsItemArountBrust is set, plus PanelAroundBrustCount.
        int c = 0;
        for(int i = (int)SQR_DIR.TOP; i <= (int)SQR_DIR.LEFT; i++) {
            if(!CheckBrustAroundBoards.Contains(bd[i]) && bd[i] != null && !isAroundBrust) {
                c = c + ((bd[i].IsItemArountBrust) ? 1 : 0);
                c = c + bd[i].PanelAroundBrustCount();
                CheckBrustAroundBoards.Add(bd[i]);
            }
        }
        return c;
    }

    /// <summary>
    /// 현재 보드 방해물 체크(패널 제외)
    /// </summary>
    /// <param name="bd"></param>
    /// <returns></returns>
    private int GetBoardBrustCount(Board bd) {
        // Reads bd.m_Item, which GetBrustCount has already checked for null.
        int c = 0;
        if(!CheckBrustBoards.Contains(bd)) {
            c = c + ((bd.m_Item.m_Brust) ? 1 : 0);
            c = c + bd.PanelBrustCount();
            CheckBrustBoards.Add(bd);
        }

        return c;
    }

    /// <summary>
    /// 일반 매칭 가중치
    /// 
    /// 현재 미사용 코드임. 
    /// 
    /// </summary>
    /// <param name="kind"></param>
    /// <param name="checkdir"></param>
    /// <param name="bd"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    private int GetNormalMissionWeight(MissionKind kind, SQR_DIR checkdir, Board bd, int count) {
        int missionWeight = 0; // 미션 가중치

        return missionWeight;
    }

    /// <summary>
    /// 두 아이템이 조합이 되는지 체크
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private bool IsPossibleCombin(Board a, Board b) {

        // Asking CheckCombine in both directions lets a combine rule defined on only one of the
        // two item types still count.
        if(a == null) {
            return false;
        }

        if(b == null) {
            return false;
        }

        if(a.IsNowItemSwitch && b.IsNowItemSwitch) {
            return a.m_Item.CheckCombine(b.m_Item.m_ItemType) || b.m_Item.CheckCombine(a.m_Item.m_ItemType);
        }
        return false;
    }

    /// <summary>
    /// Looks at the diagonal between checkdir and its clockwise neighbour; TOP gives TOPRIGHT. A
    /// same-colour item there completes the 2x2 square that Butterfly needs.
    /// </summary>
    private bool CheckTopRightItemColor(SQR_DIR checkdir, Board bd, ColorType color) {
        return bd[GetTopRightSQR(checkdir)] != null && bd[GetTopRightSQR(checkdir)].m_Item != null && bd[GetTopRightSQR(checkdir)].m_Item.m_Color == color;
    }

    private bool CheckTopLeftItemColor(SQR_DIR checkdir, Board bd, ColorType color) {
        return bd[GetTopLeftSQR(checkdir)] != null && bd[GetTopLeftSQR(checkdir)].m_Item != null && bd[GetTopLeftSQR(checkdir)].m_Item.m_Color == color;
    }

    /// <summary>
    /// Returns the opposite direction, diagonals included; anything else gives NONE.
    /// </summary>
    private SQR_DIR GetReverseSQR(SQR_DIR dir) {
        if(dir == SQR_DIR.TOP) {
            return SQR_DIR.BOTTOM;
        } else if(dir == SQR_DIR.BOTTOM) {
            return SQR_DIR.TOP;
        } else if(dir == SQR_DIR.LEFT) {
            return SQR_DIR.RIGHT;
        } else if(dir == SQR_DIR.RIGHT) {
            return SQR_DIR.LEFT;
        } else if(dir == SQR_DIR.TOPRIGHT) {
            return SQR_DIR.BOTTOMLEFT;
        } else if(dir == SQR_DIR.TOPLEFT) {
            return SQR_DIR.BOTTOMRIGHT;
        } else if(dir == SQR_DIR.BOTTOMLEFT) {
            return SQR_DIR.TOPRIGHT;
        } else if(dir == SQR_DIR.BOTTOMRIGHT) {
            return SQR_DIR.TOPLEFT;
        }
        return SQR_DIR.NONE;
    }

    /// <summary>
    /// Rotates an orthogonal direction a quarter turn clockwise: TOP, RIGHT, BOTTOM, LEFT. Other
    /// input gives NONE.
    /// </summary>
    private SQR_DIR GetRightSQR(SQR_DIR dir) {

        if(dir == SQR_DIR.TOP) {
            return SQR_DIR.RIGHT;
        } else if(dir == SQR_DIR.BOTTOM) {
            return SQR_DIR.LEFT;
        } else if(dir == SQR_DIR.LEFT) {
            return SQR_DIR.TOP;
        } else if(dir == SQR_DIR.RIGHT) {
            return SQR_DIR.BOTTOM;

        }
        return SQR_DIR.NONE;
    }

    /// <summary>
    /// Rotates an orthogonal direction a quarter turn counterclockwise. Other input gives NONE.
    /// </summary>
    private SQR_DIR GetLeftSQR(SQR_DIR dir) {

        if(dir == SQR_DIR.TOP) {
            return SQR_DIR.LEFT;
        } else if(dir == SQR_DIR.BOTTOM) {
            return SQR_DIR.RIGHT;
        } else if(dir == SQR_DIR.LEFT) {
            return SQR_DIR.BOTTOM;
        } else if(dir == SQR_DIR.RIGHT) {
            return SQR_DIR.TOP;

        }
        return SQR_DIR.NONE;
    }

    /// <summary>
    /// Gives the diagonal between dir and its clockwise neighbour; RIGHT gives BOTTOMRIGHT.
    /// </summary>
    private SQR_DIR GetTopRightSQR(SQR_DIR dir) {
        if(dir == SQR_DIR.TOP) {
            return SQR_DIR.TOPRIGHT;
        } else if(dir == SQR_DIR.BOTTOM) {
            return SQR_DIR.BOTTOMLEFT;
        } else if(dir == SQR_DIR.LEFT) {
            return SQR_DIR.TOPLEFT;
        } else if(dir == SQR_DIR.RIGHT) {
            return SQR_DIR.BOTTOMRIGHT;
        }
        return SQR_DIR.NONE;
    }

    /// <summary>
    /// Gives the diagonal between dir and its counterclockwise neighbour; RIGHT gives TOPRIGHT.
    /// </summary>
    public SQR_DIR GetTopLeftSQR(SQR_DIR dir) {
        if(dir == SQR_DIR.TOP) {
            return SQR_DIR.TOPLEFT;
        } else if(dir == SQR_DIR.BOTTOM) {
            return SQR_DIR.BOTTOMRIGHT;
        } else if(dir == SQR_DIR.LEFT) {
            return SQR_DIR.BOTTOMLEFT;
        } else if(dir == SQR_DIR.RIGHT) {
            return SQR_DIR.TOPRIGHT;
        }
        return SQR_DIR.NONE;
    }
}
