/*
 * Keeps deadlines for ad removal, the daily mission and the super sale as DateTime ticks in
 * SecurityPlayerPrefs. Each Setting method stores a future moment, and the matching check reports
 * whether now has reached it. SetSaleTimer also keeps the two 24-hour end times in fields, which
 * Awake loads back.
 */
using System;
using UnityEngine;

// 광고제거 / 일일미션 / 슈퍼세일 날짜 관리 (PlayerPrefs 에 Ticks 로 저장)
public class TimeManager : Singleton<TimeManager>
{
    public bool supersaletimechk;
    public long m_missionremaintime;
    public long m_supersaleremaintime;

    const int AddFreeDays = 1;
    const int SuperSaleDays = 3;
    const int SaleHours = 24;

    void Awake()
    {
        m_missionremaintime = SecurityPlayerPrefs.GetLong("MissionRemainTime");
        m_supersaleremaintime = SecurityPlayerPrefs.GetLong("SuperSaleRemainTime");
    }

    public void AddFreeSetting()
    {
        SecurityPlayerPrefs.SetLong("AddFreeDay", DateTime.Now.AddDays(AddFreeDays).Ticks);
    }

    public void MissionDaySetting()
    {
        // DateTime.Today is midnight, so the mission day ends at the next midnight, not 24 hours
        // after the call.
        SecurityPlayerPrefs.SetLong("MissionDay", DateTime.Today.AddDays(1).Ticks);
    }

    public void SuperSaleDaySetting()
    {
        SecurityPlayerPrefs.SetLong("SuperSaleDay", DateTime.Today.AddDays(SuperSaleDays).Ticks);
    }

    public bool AddFreeCheck()
    {
        return IsPassed("AddFreeDay");
    }

    public bool MissionDayChk()
    {
        return IsPassed("MissionDay");
    }

    public bool SuperSaleDayChk()
    {
        return IsPassed("SuperSaleDay");
    }

    // type 0 : 슈퍼세일, 1 : 일일미션 남은 시간
    public void SetSaleTimer(int type)
    {
        long end = DateTime.Now.AddHours(SaleHours).Ticks;
        if (type == 0)
        {
            m_supersaleremaintime = end;
            SecurityPlayerPrefs.SetLong("SuperSaleRemainTime", end);
        }
        else
        {
            m_missionremaintime = end;
            SecurityPlayerPrefs.SetLong("MissionRemainTime", end);
        }
    }

    bool IsPassed(string key)
    {
        // HasKey is checked first, so a deadline that was never set counts as not passed; note
        // that HasKey reads PlayerPrefs directly while the value is read through
        // SecurityPlayerPrefs.
        return PlayerPrefs.HasKey(key) && DateTime.Now.Ticks >= SecurityPlayerPrefs.GetLong(key);
    }
}
