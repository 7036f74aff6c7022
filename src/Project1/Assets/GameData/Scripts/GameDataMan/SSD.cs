/*
 * Serializable score record. The constructor calls Init, which zeroes only BestScore, BestStartCnt
 * and FailCount. Copy overwrites all six int fields from another SSD.
 */
using System;
[Serializable]

/// <summary>
/// 캐시 저장 데이터 class
/// </summary>
public class SSD {
    public int BestScore;
    public int BestStartCnt;
    public int FailCount;
    public int TotalPlayCnt;
    public int TotalClearCnt;
    public int TotalFailCnt;

    public SSD() {
        Init();
    }

    public void Init() {
        BestScore = 0;
        BestStartCnt = 0;
        FailCount = 0;
    }

    public void Copy(SSD s) {
        BestScore = s.BestScore;
        BestStartCnt = s.BestStartCnt;
        FailCount = s.FailCount;
        TotalPlayCnt = s.TotalPlayCnt;
        TotalClearCnt = s.TotalClearCnt;
        TotalFailCnt = s.TotalFailCnt;
    }
}
