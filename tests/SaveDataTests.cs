/*
 * Checks the save layer and two features built on it. The first class writes values through the
 * SecurityPlayerPrefs helpers, DataManager and Chapter, forces the save file to be read again, and
 * reads them back; it also checks what absent keys return. HotTimeTests fixes the clock through a
 * local NTP responder and restarts the game to see when the hot-time reward and sale are flagged.
 * AchievementTests checks that stage targets are reported one at a time and that progress survives
 * a restart. Each test calls Fresh.Start first, so keys written by other tests cannot satisfy its
 * asserts.
 */
using System;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    // Setting the save folder again makes PlayerPrefs read its file anew, as a restart does.
    static void ReloadPrefs()
    {
        // Without this, the Get calls after it could be answered from memory, and the test would
        // not show that the values reached the file.
        Application.persistentDataPath = Application.persistentDataPath;
    }

    [Fact]
    public void StorageHelpersRoundTripThroughTheSaveFile()
    {
        Fresh.Start();
        SecurityPlayerPrefs.SetVector3("v", new Vector3(1.5f, -2f, 3f));
        SecurityPlayerPrefs.SetBool("b", true);
        SecurityPlayerPrefs.SetBoolArray("ba", true, false, true);
        SecurityPlayerPrefs.SetInt("i", -7);
        SecurityPlayerPrefs.SetIntArray("ia", 1, 2, 3);
        // 1L << 40 is 1,099,511,627,776, which is outside int range, so the read-back only matches
        // if all 64 bits are kept.
        SecurityPlayerPrefs.SetLong("l", 1L << 40);
        SecurityPlayerPrefs.SetFloat("f", 0.25f);
        SecurityPlayerPrefs.SetFloatArray("fa", 0.5f, 4f);
        // The element "a b" contains a space, so it only comes back as one element if the default
        // separator is not a space.
        SecurityPlayerPrefs.SetStringArray("sa", "a b", "c");
        // An explicit separator is written here, and the matching GetStringArray call has to pass
        // the same char.
        SecurityPlayerPrefs.SetStringArray("sc", ',', "x", "y");
        // Only BestScore and TotalPlayCnt are set, and the load after the reload checks just these
        // two fields.
        DataManager.SaveToPlayerPrefs("ssd", new SSD { BestScore = 5, TotalPlayCnt = 2 });
        // SaveData stores under sd_Key, which is the key the HasKey check after the reload looks
        // for.
        new Chapter { sd_Key = "chapter0" }.SaveData();
        ReloadPrefs();

        Assert.Equal(new Vector3(1.5f, -2f, 3f), SecurityPlayerPrefs.GetVector3("v"));
        Assert.True(SecurityPlayerPrefs.GetBool("b", false));
        Assert.Equal(new[] { true, false, true }, SecurityPlayerPrefs.GetBoolArray("ba"));
        Assert.Equal(-7, SecurityPlayerPrefs.GetInt("i", 0));
        Assert.Equal(new[] { 1, 2, 3 }, SecurityPlayerPrefs.GetIntArray("ia"));
        Assert.Equal(1L << 40, SecurityPlayerPrefs.GetLong("l"));
        Assert.Equal(0.25f, SecurityPlayerPrefs.GetFloat("f", 0f));
        Assert.Equal(new[] { 0.5f, 4f }, SecurityPlayerPrefs.GetFloatArray("fa"));
        Assert.Equal(new[] { "a b", "c" }, SecurityPlayerPrefs.GetStringArray("sa"));
        Assert.Equal(new[] { "x", "y" }, SecurityPlayerPrefs.GetStringArray("sc", ','));
        SSD ssd = DataManager.LoadFromPlayerPrefs<SSD>("ssd");
        Assert.Equal(5, ssd.BestScore);
        Assert.Equal(2, ssd.TotalPlayCnt);
        Assert.True(PlayerPrefs.HasKey("chapter0"));
        Assert.NotNull(new Chapter { sd_Key = "chapter0" }.m_SD);
        Assert.NotNull(Data.Instance);
        // Expects the enum's values in exactly this order, four of them.
        Assert.Equal(new[] { AchievementType.Stage, AchievementType.Star, AchievementType.Combo, AchievementType.Score }, EnumUtil.GetValues<AchievementType>());
    }

    [Fact]
    public void MissingKeysGiveTheirDefaults()
    {
        Fresh.Start();
        Assert.Equal(Vector3.zero, SecurityPlayerPrefs.GetVector3("none"));
        Assert.True(SecurityPlayerPrefs.GetBool("none", true));
        // For a missing key, the default and the length build the result: false with length 2
        // gives two falses.
        Assert.Equal(new[] { false, false }, SecurityPlayerPrefs.GetBoolArray("none", false, 2));
        Assert.Equal(9, SecurityPlayerPrefs.GetInt("none", 9));
        Assert.Equal(new[] { 4, 4 }, SecurityPlayerPrefs.GetIntArray("none", 4, 2));
        Assert.Equal(0L, SecurityPlayerPrefs.GetLong("none"));
        Assert.Equal(new[] { 1f }, SecurityPlayerPrefs.GetFloatArray("none", 1f, 1));
        Assert.Equal(new[] { "-", "-" }, SecurityPlayerPrefs.GetStringArray("none", "-", 2));
        // Without a default and length, a missing key yields an empty array rather than null.
        Assert.Empty(SecurityPlayerPrefs.GetIntArray("none"));
        // Calling SetIntArray with no values returns false and writes no key, as the HasKey check
        // confirms.
        Assert.False(SecurityPlayerPrefs.SetIntArray("empty"));
        Assert.False(PlayerPrefs.HasKey("empty"));
        // An object load returns null for a missing key, while a Chapter on a missing key still
        // has a non-null m_SD.
        Assert.Null(DataManager.LoadFromPlayerPrefs<SSD>("none"));
        Assert.NotNull(new Chapter { sd_Key = "none" }.m_SD);
    }
}

/// <summary>
/// Each test starts from an empty save, marked online, with an NTP responder running; Dispose
/// resets the static flags so other test classes start offline with no fixed time.
/// </summary>
public class HotTimeTests : IDisposable
{
    public HotTimeTests()
    {
        Fresh.Start();
        Native_Brige.Online = true;
        // Points NTP_SERVER at the loopback address before the responder starts.
        Environment.SetEnvironmentVariable("NTP_SERVER", "127.0.0.1");
        NtpResponder.Start();
    }

    public void Dispose()
    {
        NtpResponder.Stop();
        // FixedTime is static, so it is cleared here to keep a later test from seeing this class's
        // clock.
        NtpResponder.FixedTime = null;
        Native_Brige.Online = false;
    }

    /// <summary>
    /// Fixes the clock at half past the given hour UTC on the given day, then restarts, so the
    /// reward checks run as on a new launch.
    /// </summary>
    static GameManager StartAt(int day, int hour)
    {
        NtpResponder.FixedTime = new DateTime(2026, 12, day, hour, 30, 0, DateTimeKind.Utc);
        return Fresh.Restart();
    }

    [Fact]
    public void HotTimeRewardIsGrantedOncePerWindowAndDay()
    {
        // 03:30 on day 10 falls in a window: the reward and the sale are flagged, HotTimeHour1 is
        // set, and HotTimeDay becomes 10.
        GameManager gm = StartAt(10, 3);
        Assert.True(gm.dailyrewardchk);
        Assert.True(TimeManager.Instance.supersaletimechk);
        Assert.True(SecurityPlayerPrefs.GetBool("HotTimeHour1", false));
        Assert.Equal(10, SecurityPlayerPrefs.GetInt("HotTimeDay", 0));

        // 04:30 is still in the window already marked at 03:30, so the sale stays on but the
        // reward is not granted again.
        gm = StartAt(10, 4);
        Assert.False(gm.dailyrewardchk);
        Assert.True(TimeManager.Instance.supersaletimechk);

        // 20:30 is in a different window with its own flag, HotTimeHour3, so a second reward is
        // granted on the same day.
        gm = StartAt(10, 20);
        Assert.True(gm.dailyrewardchk);
        Assert.True(SecurityPlayerPrefs.GetBool("HotTimeHour3", false));

        // On a new day, HotTimeHour3 reads false even with a default of true, which means it was
        // written false, and HotTimeDay moves to 11.
        gm = StartAt(11, 2);
        Assert.True(gm.dailyrewardchk);
        Assert.False(SecurityPlayerPrefs.GetBool("HotTimeHour3", true));
        Assert.Equal(11, SecurityPlayerPrefs.GetInt("HotTimeDay", 0));
    }

    [Fact]
    public void NothingIsGrantedOutsideTheWindowsOfflineOrWithoutAnswer()
    {
        // 07:30 lies in no window, yet HotTimeDay is still recorded as 10.
        GameManager gm = StartAt(10, 7);
        Assert.False(gm.dailyrewardchk);
        Assert.False(TimeManager.Instance.supersaletimechk);
        Assert.Equal(10, SecurityPlayerPrefs.GetInt("HotTimeDay", 0));

        // When offline, 11:30 grants nothing and HotTimeHour2 is not set true.
        Native_Brige.Online = false;
        gm = StartAt(10, 11);
        Assert.False(gm.dailyrewardchk);
        Assert.False(SecurityPlayerPrefs.GetBool("HotTimeHour2", false));

        Native_Brige.Online = true;
        // Online, but with the responder stopped no time answer comes, so neither the reward nor
        // the sale is flagged.
        NtpResponder.Stop();
        gm = StartAt(10, 11);
        Assert.False(gm.dailyrewardchk);
        Assert.False(TimeManager.Instance.supersaletimechk);
    }
}

public class AchievementTests
{
    [Fact]
    public void ReachingATargetReportsItAndMovesToTheNext()
    {
        Fresh.Start();
        // The Login key is set before Boot; the other test leaves it unset and expects no reports
        // at all.
        SecurityPlayerPrefs.SetInt("Login", 1);
        GameManager gm = Fresh.Boot();
        // The lists are emptied after Boot so the asserts count only the reports from the calls
        // below.
        GPGS_Manager.Instance.ReportedProgress.Clear();
        GPGS_Manager.Instance.ReportedScores.Clear();
        Assert.Equal(10, gm.AcvNextStage);

        // 9 is below the first target of 10, so nothing is reported.
        gm.GPGS_AchivenmentCompare(AchievementType.Stage, 9);
        Assert.Empty(GPGS_Manager.Instance.ReportedProgress);
        // Each call reports at most one target: 10 reports the first, the next two 60s report the
        // second and third, and the last 60 finds -1 and reports nothing.
        gm.GPGS_AchivenmentCompare(AchievementType.Stage, 10);
        gm.GPGS_AchivenmentCompare(AchievementType.Stage, 60);
        gm.GPGS_AchivenmentCompare(AchievementType.Stage, 60);
        gm.GPGS_AchivenmentCompare(AchievementType.Stage, 60);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_STAGE_01_PLACEHOLDER", "ACHIEVEMENT_ID_STAGE_02_PLACEHOLDER", "ACHIEVEMENT_ID_STAGE_03_PLACEHOLDER" }, GPGS_Manager.Instance.ReportedProgress);
        Assert.Equal(-1, gm.AcvNextStage);
        // Stage reports leave the star target at its first value, 30.
        Assert.Equal(30, gm.AcvNextStar);

        gm.GPGS_LeaderBoardUpdate(0, 1234);
        Assert.Equal("LEADERBOARD_ID_BEST_PLACEHOLDER", GPGS_Manager.Instance.ReportedScores[0].Key);

        // AcvStageIndex 3 and best score 1234 come back after the restart, so both were saved.
        gm = Fresh.Restart();
        Assert.Equal(3, gm.m_GameData.AcvStageIndex);
        Assert.Equal(-1, gm.AcvNextStage);
        Assert.Equal(1234, gm.m_GameData.MyBestScore);
    }

    [Fact]
    public void NotSignedInReportsNothing()
    {
        Fresh.Start();
        GameManager gm = Fresh.Boot();
        GPGS_Manager.Instance.ReportedProgress.Clear();
        GPGS_Manager.Instance.ReportedScores.Clear();

        // Even a score this high reports nothing without the Login key, and GPGSmybestscore is not
        // written.
        gm.GPGS_AchivenmentCompare(AchievementType.Score, 100000);
        gm.GPGS_LeaderBoardUpdate(0, 50);
        Assert.Empty(GPGS_Manager.Instance.ReportedProgress);
        Assert.Empty(GPGS_Manager.Instance.ReportedScores);
        Assert.False(PlayerPrefs.HasKey("GPGSmybestscore"));
    }
}
