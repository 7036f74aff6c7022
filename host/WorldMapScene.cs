// The world map's part of the scene: StageItemManager with its parts and paths, the stage button
// prefab, the character, the arrival effect, WorldMapUI's widgets, AnimationManager and the
// match-3 background; ShowWorldMap prints what the map shows.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
    // Each part's path: z == 0 a stage, z == 1 a bend; a part's last point is where the next part begins.
    static readonly Vector3[][] WorldPaths =
    {
        new[]
        {
            new Vector3(0, 0, 0), new Vector3(120, 90, 1), new Vector3(0, 180, 0), new Vector3(-120, 270, 1),
            new Vector3(0, 360, 0), new Vector3(120, 450, 1), new Vector3(0, 540, 0), new Vector3(-120, 770, 1),
            new Vector3(0, 1000, 0),
        },
        new[]
        {
            new Vector3(0, 0, 0), new Vector3(-120, 90, 1), new Vector3(0, 180, 0), new Vector3(120, 270, 1),
            new Vector3(0, 360, 0), new Vector3(-120, 450, 1), new Vector3(0, 540, 0), new Vector3(120, 770, 1),
            new Vector3(0, 1000, 0),
        },
        new[] { new Vector3(0, 0, 0), new Vector3(0, 300, 0) },
    };

    /// <summary>
    /// Parts are stacked this far apart in local y, so part i sits at i * 1000. This matches the y
    /// of 1000 where the first two paths end.
    /// </summary>
    const float PartHeight = 1000f;

    public static void BuildWorldMap(GameManager gm, WorldMapUI world, UI_ThreeMatch match)
    {
        Transform w = gm.m_WorldMap.transform;
        // StageItemManager is added to the existing world map object, not to a new child.
        StageItemManager manager = gm.m_WorldMap.AddComponent<StageItemManager>();
        manager.worldmap = gm.m_WorldMap;
        manager.panel = Make<UIPanel>("Panel", w);
        manager.part = new GameObject[WorldPaths.Length];
        manager.motionPath = new MotionPath[WorldPaths.Length];
        // One part with one MotionPath for each WorldPaths entry, giving three parts at y 0, 1000
        // and 2000.
        for (int i = 0; i < WorldPaths.Length; i++)
        {
            manager.part[i] = Make("Part" + i, w);
            manager.motionPath[i] = Make<MotionPath>("Path", manager.part[i].transform);
            manager.part[i].transform.localPosition = new Vector3(0, i * PartHeight, 0);
            manager.motionPath[i].controlPoints = WorldPaths[i];
        }

        // The stage button template is built inactive, with three hidden stars and a hidden gold
        // box whose open state is also hidden. ShowWorldMap leaves this object out of the listed
        // stages.
        StageItem item = Make<StageItem>("StageItem", w);
        item.stagetxt = Make<UILabel>("StageNumber", item.transform);
        item.stagebg = Make<UISprite>("StageButton", item.transform);
        item.star = new GameObject[3];
        for (int i = 0; i < item.star.Length; i++)
        {
            item.star[i] = Make("Star" + i, item.transform);
            item.star[i].SetActive(false);
        }
        item.cgoldbox = Make<StageGoldBox>("GoldBox", item.transform);
        item.cgoldbox.closebox = Make("Closed", item.cgoldbox.transform);
        item.cgoldbox.openbox = Make<OpenGoldBox>("Open", item.cgoldbox.transform).gameObject;
        item.cgoldbox.openbox.SetActive(false);
        item.cgoldbox.gameObject.SetActive(false);
        item.gameObject.SetActive(false);
        manager.StageItem = item;

        manager.Character = Make("Character", w);
        manager.arrivedeffect = Make<ParticleSystem>("ArrivedEffect", w);

        AnimationManager animation = Make<AnimationManager>("AnimationManager", w);
        // Balloon goes under part 0 and Windmill under part 1, so each animates with its part.
        animation.m_ListAni.Add(Make<Animation>("Balloon", manager.part[0].transform));
        animation.m_ListAni.Add(Make<Animation>("Windmill", manager.part[1].transform));

        world.goldtxt = Make<UILabel>("GoldLabel", world.transform);
        UISprite mytruck = Make<UISprite>("MyTruckButton", world.transform);
        mytruck.spriteName = "mytruck";
        world.mytruckpostion = mytruck.transform;

        // The background sits under the match-3 UI and gets five sprites, BG0 to BG4.
        Background background = Make<SpriteRenderer>("Background", match.transform).gameObject.AddComponent<Background>();
        background.m_ListBG = Enumerable.Range(0, 5).Select(i => Art("BG" + i)).ToList();
    }

    // The match-3 background, and the map as the player sees it: parts near the camera, stage buttons, the character's stage, gold.
    static IEnumerable<string> ShowWorldMap()
    {
        List<string> lines = new List<string>();
        StageItemManager manager = StageItemManager.Instance;
        // Backgrounds are listed even while the map is hidden; everything below is listed only
        // while WorldMapUI.instance is active in the hierarchy.
        foreach (Background bg in Engine.AllObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Background>()).Where(b => b != null))
        {
            lines.Add("bg     " + bg.name + ": " + bg.m_Renderer.sprite.name);
        }
        if (WorldMapUI.instance == null || !WorldMapUI.instance.gameObject.activeInHierarchy)
        {
            return lines;
        }
        // Lists the part indices whose own active flag is set, e.g. "parts  shown: 0 1".
        lines.Add("parts  shown: " + string.Join(" ", Enumerable.Range(0, manager.part.Length).Where(i => manager.part[i].activeSelf)));
        // The template StageItem is left out. This list also holds inactive copies, but only the
        // active ones are printed below.
        List<StageItem> stages = Engine.AllObjects.Select(o => o.GetComponent<StageItem>()).Where(s => s != null && s != manager.StageItem).ToList();
        foreach (StageItem s in stages.Where(s => s.gameObject.activeInHierarchy))
        {
            string line = "stage  " + s.stagetxt.text + ": " + s.stagebg.spriteName + ", stars " + s.star.Count(o => o.activeSelf);
            if (s.cgoldbox.gameObject.activeSelf)
            {
                // A shown gold box reports its gold while its closed object is visible, and
                // "opened" once that object is hidden.
                line += s.cgoldbox.closebox.activeSelf ? ", gold box " + s.gold : ", gold box opened";
            }
            lines.Add(line);
        }
        // The truck's stage is the StageItem nearest in world position to the character, chosen
        // among all copies, inactive ones included.
        if (manager.Character.activeInHierarchy && stages.Count > 0)
        {
            Vector3 c = manager.Character.transform.position;
            StageItem at = stages.OrderBy(s => Vector3.Distance(s.transform.position, c)).First();
            lines.Add("truck  at stage " + at.stagetxt.text);
        }
        lines.Add("gold   " + WorldMapUI.instance.goldtxt.text);
        return lines;
    }
}
