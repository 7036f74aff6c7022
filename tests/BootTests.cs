/*
 * Runs the game headless from an empty save folder up to its title screen, checks what starting
 * sets up, then starts it again on the same folder. Fresh.Start must come before Boot: it clears
 * the engine, points PlayerPrefs at a new temporary folder, fixes the random seed and makes the
 * phone offline. Restart clears the engine but keeps the save folder, so the second boot reads
 * what the first one wrote. Tests run one at a time because the engine, the stub singletons and
 * PlayerPrefs are all static.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
    // A new engine, an empty save folder and a fixed seed; the phone offline unless a test says so.
    public static void Start()
    {
        Engine.Clear();
        Engine.ThrowExceptions = true;
        UnityEngine.Debug.Quiet = true;
        string dir = Path.Combine(Path.GetTempPath(), "match3-tests", System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Setting the path also drops the cached PlayerPrefs store, so keys saved by an earlier
        // test in another folder are not seen.
        Application.persistentDataPath = dir;
        UnityEngine.Random.InitState(1);
        // With Online set, isOnline returns false without looking at the machine's network state.
        Native_Brige.Online = false;
    }

    // Starts the game as the host does and runs it until the title screen waits for input.
    public static GameManager Boot()
    {
        GameManager gm = Scene.BuildGame();
        Engine.RunUntilIdle(10f);
        return gm;
    }

    // Quits and starts again on the same save folder.
    public static GameManager Restart()
    {
        Engine.Clear();
        return Boot();
    }
}

public class BootTests
{
    [Fact]
    public void StartReachesTitleScreenAndSecondStartIsNoFirstPlay()
    {
        Fresh.Start();
        // The stub singletons are static fields. Their records are reset here so the asserts below
        // see only this boot's events and banner.
        GoogleAnalytics_Manager.Instance.Events.Clear();
        AdMob_Manager.Instance.BannerShown = false;
        GameManager gm = Fresh.Boot();

        UI_Main main = UI_Main.Instance;
        Assert.False(main.Progress_bar.gameObject.activeSelf);
        Assert.False(main.Progress_barbg.gameObject.activeSelf);
        Assert.True(main.titelbtn.gameObject.activeSelf);
        Assert.True(main.Rabbit.GetComponent<Animation>().isPlaying);
        Assert.True(main.Particle_Light.activeSelf);
        Assert.Equal("intro_bgm", SoundManager.Instance.m_BGM.clip.name);
        Assert.True(Timechk.instance == null);
        Assert.Contains(GoogleAnalytics_Manager.Instance.Events, e => e.StartsWith("LoadingTime"));
        Assert.True(AdMob_Manager.Instance.BannerShown);
        Assert.Equal("1", PlayerPrefs.GetString("Login"));
        Assert.Equal(GAMESTATE.Main, gm.GetGameState());
        Assert.True(gm.m_GameData.GamePlayFirst);
        Assert.Equal(2, SecurityPlayerPrefs.GetInt("MyItem0", 0));
        Assert.Equal("Options", TableDataManager.Instance.GetLocalizeText(19));

        gm = Fresh.Restart();
        // Restart does not call Fresh.Start, so the save folder from the first boot carries over.
        // This flag and the item counts are read back from what that boot saved.
        Assert.False(gm.m_GameData.GamePlayFirst);
        Assert.Equal(new[] { 2, 2, 2 }, gm.m_GameData.MyItemCnt.ToArray());
        Assert.True(UI_Main.Instance.titelbtn.gameObject.activeSelf);
    }
}
