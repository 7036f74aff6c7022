/*
 * Checks the tutorial overlay from stage start to teardown. Starting a stage loads its tutorial
 * from a JSON file under Resources, shows one pase at a time while the engine steps, and cycles
 * back to the first pase. The Play, Skip and End calls each close the tutorial or take it away. A
 * further test saves a tutorial from the editor and expects the saved file to equal the shipped
 * one apart from two values, and to load the same pases into a stage. The helpers set the game
 * state before a match starts, count active objects that carry a component, and step frames until
 * a pase turns active.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static TutorialManager StartStage(int stage)
    {
        // The state is set to ThreeMatch before StartGame; the stage's tutorial is then read back
        // from TutorialManager.
        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        MatchManager.Instance.StartGame(stage);
        return TutorialManager.Instance;
    }

    static int Active<T>() where T : Component
    {
        // Counts only objects active in the hierarchy, so effects parked inactive in a pool do not
        // count.
        return Engine.AllObjects.Count(o => o.activeInHierarchy && o.GetComponent<T>() != null);
    }

    static void RunTo(TutorialPase pase)
    {
        // Stops after 600 frames, so a pase that never shows makes the asserts fail instead of
        // hanging the test.
        for (int i = 0; i < 600 && !pase.gameObject.activeSelf; i++)
        {
            Engine.Step();
        }
    }

    [Fact]
    public void StageStartPlaysItsTutorialFromTheFile()
    {
        Fresh.Start();
        Fresh.Boot();
        // Stage 2 opens no tutorial here, and the board uses no tutorial seed.
        TutorialManager tm = StartStage(2);
        Assert.False(tm.RootObj.activeSelf);
        Assert.False(tm.UIRootObj.activeSelf);
        Assert.False(Board.isTutorialSeed);

        tm = StartStage(1);
        Assert.True(tm.UIRootObj.activeSelf && tm.BGObj.activeSelf && tm.RootObj.activeSelf);
        Assert.False(tm.UIRootObjMini.activeSelf);
        Assert.Equal("Swap two neighbouring treats to line up three of the same colour!", tm.Text.text);
        TutorialPase[] pases = tm.CurrentInfo.Pases.ToArray();
        // Only the first of the three pases starts active; the others wait their turn.
        Assert.Equal(new[] { true, false, false }, pases.Select(p => p.gameObject.activeSelf));
        Assert.Equal(new[] { 3, 2, 2 }, pases.Select(p => p.SectionrList.Count));
        Assert.Equal(5, pases[0].GetComponentsInChildren<TutorialOrder>(true).Length);
        Assert.Equal(20, pases[0].Border.Vertices.Count);
        Assert.True(Board.isTutorialSeed);
        // With the tutorial seed on, the board's colours follow Board.List_Seed in order.
        Assert.Equal(Board.List_Seed, MatchManager.Instance.m_ListBoard.Select(b => b.m_Item.m_Color));

        // the touch on the red treat, its sparkle, then the bursts
        TutorialItem red = pases[0].Items[7];
        // The runs add up: at 0.5 s the touch animation plays, by 1.5 s a particle exists, and by
        // 2.3 s two item effects are active.
        Engine.Run(0.5f);
        Assert.True(red.GetComponentInChildren<UI2DSpriteAnimation>().enabled);
        Engine.Run(1f);
        Assert.NotNull(red.GetComponentInChildren<ParticleManager>());
        Engine.Run(0.8f);
        Assert.Equal(2, Active<ItemEffect>());

        // the striped treat's line, then the hammer's burst
        RunTo(pases[1]);
        Assert.False(pases[0].gameObject.activeSelf);
        Assert.Equal("A striped treat clears its whole row!", tm.Text.text);
        Engine.Run(1.5f);
        Assert.NotNull(pases[1].Items[2].GetComponentInChildren<LineEffect>());
        RunTo(pases[2]);
        Assert.Equal("The hammer breaks any treat you tap!", tm.Text.text);
        Engine.Run(1.5f);
        Assert.NotNull(pases[2].Items[1].GetComponentInChildren<ParticleManager>());

        // back to the first pase, its effects back in the pool
        RunTo(pases[0]);
        // No item effect is active on return to the first pase, so the ones from its first run
        // went back to the pool; 2.3 s later two are active again.
        Assert.Equal(0, Active<ItemEffect>());
        Engine.Run(2.3f);
        Assert.Equal(2, Active<ItemEffect>());
    }

    [Fact]
    public void PlayClosesTheTutorialAndUncoversItsCashItem()
    {
        Fresh.Start();
        Fresh.Boot();
        TutorialManager tm = StartStage(1);
        TutorialPase[] pases = tm.CurrentInfo.Pases.ToArray();
        Assert.False(SecurityPlayerPrefs.GetBool("ItemCovers0", true));
        // ItemCovers0 reads false while the first cash item cover is still shown; closing the
        // tutorial is expected to hide it.
        Assert.True(UI_ThreeMatch.Instance.CashItemCovers[0].activeSelf);
        RunTo(pases[1]);
        Engine.Run(1.5f);

        // Play is pressed partway through the second pase; one second later everything is hidden,
        // the pases are back at the first, and its LineEffect is gone.
        tm.OnPlayButton();
        Engine.Run(1f);
        Assert.True(tm.isClose);
        Assert.False(tm.UIRootObj.activeSelf || tm.BGObj.activeSelf || tm.RootObj.activeSelf);
        Assert.Equal(new[] { true, false, false }, pases.Select(p => p.gameObject.activeSelf));
        Assert.Empty(tm.RootObj.transform.GetComponentsInChildren<LineEffect>(true));
        Assert.False(UI_ThreeMatch.Instance.CashItemCovers[0].activeSelf);

        // the stage again: the same pases from the first
        StartStage(1);
        // Starting stage 1 again reuses the same pase objects instead of building new ones.
        Assert.Equal(pases, tm.CurrentInfo.Pases);
        Assert.Equal("Swap two neighbouring treats to line up three of the same colour!", tm.Text.text);

        // skip leaves the tutorial to be loaded again; the end takes its pases away
        tm.OnClick_Skip();
        Assert.False(tm.isTutorial);
        tm.Tutorial_End();
        // One frame lets the destroyed pases compare equal to null, as Unity objects do after
        // Destroy.
        Engine.Step();
        Assert.All(pases, p => Assert.True(p == null));
        StartStage(1);
        // After the end, a new start builds three pases again from the file.
        Assert.Equal(3, tm.RootObj.transform.GetComponentsInChildren<TutorialPase>(true).Length);
    }

    [Fact]
    public void EditorPlaysItsTutorialAndSavesTheFileTheStageLoads()
    {
        Fresh.Start();
        TutorialEditorManager editor = Scene.BuildTutorialEditor();
        Engine.Run(0.5f);
        Assert.Equal("Swap two neighbouring treats to line up three of the same colour!", editor.TutorialManager.Text.text);
        Assert.Equal(new[] { true, false, false }, editor.TutorialPases.Select(p => p.gameObject.activeSelf));
        Assert.True(editor.TutorialPases[0].Items[7].GetComponentInChildren<UI2DSpriteAnimation>().enabled);

        // the shipped stage 1 file is what the editor writes; saved here as stage 2 with the small box
        string shipped = File.ReadAllText(Path.Combine(Resources.Folder, "Tutorial", "1.json"));
        string file = Path.Combine(Resources.Folder, "Tutorial", "2.json");
        editor.Stage = 2;
        editor.PanelY = 2;
        // Each pase's info is serialized before saving so it can be compared with what stage 2
        // later loads.
        string[] pases = editor.TutorialPases.Select(p => JsonConvert.SerializeObject(p.GetInfo())).ToArray();
        try
        {
            editor.SaveTutorial();
            // The saved file must equal the shipped one except for the Stage and PanelY values.
            Assert.Equal(shipped.Replace("\"Stage\": 1", "\"Stage\": 2").Replace("\"PanelY\": 4", "\"PanelY\": 2"), File.ReadAllText(file));

            Fresh.Start();
            Fresh.Boot();
            TutorialManager tm = StartStage(2);
            // With PanelY 2, the stage opens the mini box and its TextMini, whereas stage 1 with
            // PanelY 4 opened the full one.
            Assert.True(tm.UIRootObjMini.activeSelf);
            Assert.False(tm.UIRootObj.activeSelf);
            Assert.Equal("Swap two neighbouring treats to line up three of the same colour!", tm.TextMini.text);
            Assert.Equal(pases, tm.CurrentInfo.Pases.Select(p => JsonConvert.SerializeObject(p.GetInfo())));
            // The three pases map to text table entries 500 to 502.
            Assert.Equal(new[] { 500, 501, 502 }, tm.CurrentInfo.m_TextTableIndex);
        }
        finally
        {
            // The written 2.json is removed even when an assert fails, so stage 2 still opens no
            // tutorial in other tests.
            File.Delete(file);
        }
    }
}
