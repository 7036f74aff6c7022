// The host's part: what Unity would do for this game. Builds the scene's objects with their
// inspector references (blank art: empty objects), runs frames, delivers typed input and
// prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Every builder here makes its objects through this method, so the object names form the paths
    /// that GameObject.Find and the `send` command look up. A null parent leaves the object at top
    /// level.
    /// </summary>
    static GameObject Make(string name, Transform parent)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.SetParent(parent);
        }
        return obj;
    }

    static T Make<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    // The game's scene: GameManager with cameras, world map, UI roots, title screen, Timechk.
    public static GameManager BuildGame()
    {
        // The scene root starts inactive, so its children become active in the hierarchy only at
        // the end, after every reference below is set.
        GameObject root = Make("Scene", null);
        root.SetActive(false);
        Transform r = root.transform;

        Make<Timechk>("Timechk", r);
        // The cheat objects are built first, as children of the root.
        BuildCheat(r);

        GameManager gm = Make<GameManager>("GameManager", r);
        gm.WorldCamera = Make<Camera>("WorldCamera", r);
        gm.UICamera = Make<Camera>("UICamera", r);
        gm.MatchCamera = Make<Camera>("MatchCamera", r);
        gm.m_WorldMap = Make("WorldMap", r);

        UI_Main main = Make<UI_Main>("UI_Main", r);
        main.m_GameState = GAMESTATE.Main;
        Transform m = main.transform;
        main.Title_BG = Make<UISprite>("Title_BG", m);
        main.Rabbit = Make("Rabbit", m);
        main.Rabbit.AddComponent<Animation>();
        main.Particle_Bat = Make("Particle_Bat", m);
        main.Particle_Light = Make("Particle_Light", m);
        main.Particle_Light.SetActive(false);
        main.Top_Anchor = Make<UIAnchor>("Top_Anchor", m);
        main.titleTxt = Make<UISprite>("titleTxt", main.Top_Anchor.transform);
        main.Bottom_Anchor = Make<UIAnchor>("Bottom_Anchor", m);
        main.Progress_barbg = Make<UISprite>("Progress_barbg", main.Bottom_Anchor.transform);
        main.Progress_bar = Make<UISprite>("Progress_bar", main.Bottom_Anchor.transform);
        main.Porcess_txt = Make<UILabel>("Porcess_txt", main.Bottom_Anchor.transform);
        main.Porcess_txt.text = "100%";
        main.titelbtn = Make<UISprite>("titelbtn", main.Bottom_Anchor.transform);
        main.titelbtn.gameObject.SetActive(false);
        // The three title buttons are bare named objects with no components. They are reached by
        // name through `send`.
        for (int i = 1; i <= 3; i++)
        {
            Make("Button " + i, m);    // the title's state buttons: send UI_Main ButtonClick "Button 1"
        }
        // Every UISprite under the title, inactive ones such as titelbtn included, takes its
        // object name as its sprite name. Show then prints lines such as "sprite titleTxt:
        // titleTxt".
        foreach (UISprite sprite in main.GetComponentsInChildren<UISprite>(true))
        {
            sprite.spriteName = sprite.name;
        }

        WorldMapUI world = Make<WorldMapUI>("UI_WorldMap", r);
        world.m_GameState = GAMESTATE.WorldMap;
        UI_ThreeMatch match = Make<UI_ThreeMatch>("UI_ThreeMatch", r);
        match.m_GameState = GAMESTATE.ThreeMatch;
        BuildMatch(r, match);
        // The UI roots are registered in this order: title, world map, match.
        gm.m_UIRootInfo.Add(main);
        gm.m_UIRootInfo.Add(world);
        gm.m_UIRootInfo.Add(match);
        // BuildWorldMap receives the match UI, so it runs after BuildMatch has filled that UI.
        BuildWorldMap(gm, world, match);
        BuildTutorial(r);

        BuildPopups(r, world.transform, match.transform);
        root.SetActive(true);
        return gm;
    }

    // The renderer's stand-in: labels, sprites, animations and sounds of the active objects.
    public static string Show()
    {
        // Output order is popups first, then each active object's labels, sprites, playing
        // animations and looping audio, then the world map, the board, the tutorial and the GUI
        // log.
        List<string> lines = new List<string>(ShowPopups());
        foreach (GameObject obj in Engine.AllObjects.Where(o => o.activeInHierarchy))
        {
            foreach (Component c in obj.GetComponents<Component>())
            {
                if (c is UILabel)
                {
                    lines.Add("label  " + obj.name + ": " + ((UILabel)c).text);
                }
                else if (c is UISprite)
                {
                    UISprite s = (UISprite)c;
                    // A fill amount is shown only when it is below 1, with two decimals. For
                    // example, 0.35 prints "fill 0.35".
                    lines.Add("sprite " + obj.name + ": " + s.spriteName + (s.fillAmount < 1f ? " fill " + s.fillAmount.ToString("0.00") : ""));
                }
                else if (c is Animation && ((Animation)c).isPlaying)
                {
                    lines.Add("anim   " + obj.name + ": playing");
                }
                else if (c is AudioSource && ((AudioSource)c).isPlaying && ((AudioSource)c).loop)
                {
                    // Only looping sources are printed, listed by clip name.
                    lines.Add("music  " + ((AudioSource)c).clip.name);
                }
            }
        }
        lines.AddRange(ShowWorldMap());
        string board = ShowBoard();
        if (board != "")
        {
            lines.Add(board);
        }
        lines.AddRange(ShowTutorial());
        foreach (string text in Engine.GuiLog)
        {
            lines.Add("gui    " + text);
        }
        return string.Join(Environment.NewLine, lines);
    }

    // One typed command; false on quit.
    public static bool Command(string line)
    {
        // Splits on spaces and drops empty entries. A blank line does nothing and keeps the loop
        // running.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "quit":
                return false;
            case "show":
                Console.WriteLine(Show());
                return true;
            // `wait` runs frames for the parsed number of seconds, read with the invariant culture
            // so "0.5" works in any locale. It returns at once, skipping the idle run at the end.
            case "wait":
                if (words.Length < 2)
                {
                    // Jumping to default prints the usage line.
                    goto default;
                }
                Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                return true;
            case "click":
                if (words.Length < 2)
                {
                    goto default;
                }
                // Substring(6) removes "click " from the trimmed line and keeps the inner spaces.
                // For example, "click Start game" clicks "Start game".
                Engine.Click(line.Trim().Substring(6));
                break;
            case "key":
                if (words.Length < 2)
                {
                    goto default;
                }
                // The name must match a KeyCode member exactly, because Enum.Parse is not told to
                // ignore case.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "send":
                if (words.Length < 3)
                {
                    goto default;
                }
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no object " + words[1]);
                    return true;
                }
                // The argument is the rest of the line with its quotes trimmed. If it names an
                // object, that object is sent instead of the text. For example, send UI_Main
                // ButtonClick "Button 1" passes the Button 1 GameObject.
                if (words.Length > 3)
                {
                    // the rest of the line, without surrounding quotes, e.g. "Button 1"
                    string text = string.Join(" ", words, 3, words.Length - 3).Trim('"');
                    GameObject arg = GameObject.Find(text);
                    target.SendMessage(words[2], arg != null ? arg : text);
                }
                else
                {
                    target.SendMessage(words[2]);
                }
                break;
            default:
                Console.WriteLine("commands: send <object> <method> [arg], click <text>, key <KeyCode>, wait <seconds>, show, quit");
                return true;
        }
        // After click, key and send, frames run until idle with 10f as the limit, the same call
        // Main makes before reading input.
        Engine.RunUntilIdle(10f);
        return true;
    }

    // The ad SDK sample screen.
    public static IgaworksSample BuildIgaworksSample()
    {
        return new GameObject("IgaworksSample").AddComponent<IgaworksSample>();
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // If NTP_SERVER is not set, a local NTP responder is started and NTP_SERVER points at
        // 127.0.0.1. A SocketException is only printed, and NTP_SERVER is then left unset.
        if (Environment.GetEnvironmentVariable("NTP_SERVER") == null)
        {
            try
            {
                NtpResponder.Start();
                Environment.SetEnvironmentVariable("NTP_SERVER", "127.0.0.1");
            }
            catch (System.Net.Sockets.SocketException e)
            {
                Console.WriteLine("NTP responder not started: " + e.Message);
            }
        }
        // Any Application quit ends the whole process with exit code 0.
        Application.quitting += () => Environment.Exit(0);
        // The first argument picks the scene to build. Anything else builds the game, and the
        // arguments are then checked for AutoPlay.
        if (args.Length > 0 && args[0] == "IgaworksSample")
        {
            Scene.BuildIgaworksSample();
        }
        else if (args.Length > 0 && args[0] == "TutorialEditor")
        {
            Scene.BuildTutorialEditor();
        }
        else
        {
            Scene.BuildGame();
            Scene.BuildAutoPlay(args);
        }
        Engine.RunUntilIdle(10f);
        string line;
        // Reads commands until input ends or Command returns false for quit.
        while ((line = Console.ReadLine()) != null && Scene.Command(line))
        {
        }
        NtpResponder.Stop();
    }
}
