/*
 * Runs the small scene components one at a time on hand-built objects and checks their effects
 * after simulated frames or seconds. The tests cover screen fitting, particle attraction, text
 * appending, a timed reveal of objects and shaking. Each test advances the engine with Engine.Step
 * or Engine.Run and then reads flags, positions or texts. The fit test changes the global screen
 * resolution, so it restores 720 × 1280 in a finally block for the tests after it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The small components, each placed on an object as a scene would (inspector fields set while
// the object is inactive, then the object becomes active) and run for some frames.
public class ComponentTests
{
    static UIRoot FitRoot()
    {
        // Builds a new root on each call. The UIRoot read back at the end is never added here, so
        // it comes with FitController; one Step lets the controller set its fit flags.
        GameObject go = new GameObject("UI Root");
        go.SetActive(false);
        go.AddComponent<FitController>().m_ListPPI_Ratio = new List<Vector2> { new Vector2(3, 4), new Vector2(9, 16) };
        go.SetActive(true);
        Engine.Step();
        return go.GetComponent<UIRoot>();
    }

    [Fact]
    public void FitControllerFitsHeightOnlyOnListedScreenRatios()
    {
        Fresh.Start();
        try
        {
            // 1536 × 2048 reduces to 3:4, a listed ratio, so height is fitted; 1080 × 2340 reduces
            // to 6:13, which is not listed, so width is fitted instead.
            Screen.SetResolution(1536, 2048, true);
            UIRoot listed = FitRoot();
            Assert.True(listed.fitHeight);
            Assert.False(listed.fitWidth);

            Screen.SetResolution(1080, 2340, true);
            UIRoot other = FitRoot();
            Assert.True(other.fitWidth);
            Assert.False(other.fitHeight);
        }
        finally
        {
            Screen.SetResolution(720, 1280, true);
        }
    }

    [Fact]
    public void ParticleAttractorPullsLivingParticlesTowardTarget()
    {
        Fresh.Start();
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(12f, 0f, 0f);
        GameObject go = new GameObject("Particles");
        go.SetActive(false);
        go.AddComponent<particleAttractorLinear>().target = target.transform;
        ParticleSystem ps = go.GetComponent<ParticleSystem>();
        ParticleSystem.Particle p = new ParticleSystem.Particle();
        // Two default particles at the origin are set before activation, so the attractor starts
        // with both alive at x = 0 and the target 12 units away.
        ps.SetParticles(new[] { p, p }, 2);
        go.SetActive(true);

        Engine.Step();
        // The buffer is sized to the system's maximum so GetParticles returns the full live count;
        // it must still be 2, so the pull keeps both particles alive.
        ParticleSystem.Particle[] alive = new ParticleSystem.Particle[ps.main.maxParticles];
        Assert.Equal(2, ps.GetParticles(alive));
        // 5 × 1/60 of the way: 12 × 5 / 60 = 1
        Assert.Equal(1f, alive[0].position.x, 4);
        Assert.Equal(1f, alive[1].position.x, 4);

        Engine.Step();
        ps.GetParticles(alive);
        // The second step moves 5/60 of the remaining 11 units: 1 + 11 × 5 / 60 ≈ 1.9167. The pull
        // is a share of the remaining distance, not a fixed speed.
        Assert.Equal(1f + 11f * 5f / 60f, alive[0].position.x, 4);
    }

    [Fact]
    public void AddUITextListScrollsToTopAndAddsItsTextOnEnable()
    {
        Fresh.Start();
        GameObject go = new GameObject("TextList");
        go.SetActive(false);
        UITextList list = go.AddComponent<UITextList>();
        list.textLabel = new GameObject("Label").AddComponent<UILabel>();
        list.textLabel.text = "Credits";
        list.scrollBar = new GameObject("ScrollBar").AddComponent<UIProgressBar>();
        list.scrollBar.value = 0.7f;
        // Added after the label and scroll bar are assigned, so its enable code finds both when
        // the object becomes active.
        go.AddComponent<AddUITextList>();
        go.SetActive(true);
        Engine.Step();
        Assert.Equal("Credits", list.textLabel.text);
        Assert.Equal(0f, list.scrollBar.value);

        // The scroll bar is moved to 1 and the object is enabled again; the text is appended a
        // second time and the scroll is reset to 0, so both happen on every enable.
        list.scrollBar.value = 1f;
        go.SetActive(false);
        go.SetActive(true);
        Engine.Step();
        Assert.Equal("Credits\nCredits", list.textLabel.text);
        Assert.Equal(0f, list.scrollBar.value);
    }

    [Fact]
    public void ObjectControlShowsObjectsOneByOneAndHidesAllOnDisable()
    {
        Fresh.Start();
        GameObject go = new GameObject("Effect");
        go.SetActive(false);
        GameObject a = new GameObject("a"), b = new GameObject("b"), c = new GameObject("c");
        foreach (GameObject child in new[] { a, b, c })
            child.transform.SetParent(go.transform);
        // A null entry sits between a and b; the reveal must pass it and still turn on b and then
        // c at later times.
        go.AddComponent<ObjectControl>().m_ListObj = new List<GameObject> { a, null, b, c };
        go.SetActive(true);

        Engine.Run(0.05f);
        Assert.Equal(new[] { true, false, false }, new[] { a.activeSelf, b.activeSelf, c.activeSelf });
        Engine.Run(0.1f);
        Assert.Equal(new[] { true, true, false }, new[] { a.activeSelf, b.activeSelf, c.activeSelf });
        Engine.Run(0.1f);
        Assert.Equal(new[] { true, true, true }, new[] { a.activeSelf, b.activeSelf, c.activeSelf });

        go.SetActive(false);
        // Deactivating a parent never changes a child's activeSelf, so these false values come
        // from the component's own disable handling, with no step in between.
        Assert.Equal(new[] { false, false, false }, new[] { a.activeSelf, b.activeSelf, c.activeSelf });
    }

    [Fact]
    public void ShakeMovesAroundItsPlaceFor1_2SecondsThenReturns()
    {
        Fresh.Start();
        GameObject parent = new GameObject("Popup");
        parent.transform.position = new Vector3(100f, 0f, 0f);
        GameObject go = new GameObject("Icon");
        go.SetActive(false);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(5f, 5f, 0f);
        go.AddComponent<Shake>();
        go.SetActive(true);

        // On every checked frame, local x and y must be 1 to 2 units off the start (5, 5) in
        // either direction, and z must not change; the offset is local, so the parent at x = 100
        // plays no part.
        for (int frame = 0; frame < 66; frame++)
        {
            Engine.Step();
            Vector3 d = go.transform.localPosition - new Vector3(5f, 5f, 0f);
            Assert.InRange(System.Math.Abs(d.x), 1f, 2f);
            Assert.InRange(System.Math.Abs(d.y), 1f, 2f);
            Assert.Equal(0f, d.z);
        }
        // After 0.2 s more the shaking has stopped and the local position is exactly the start
        // again.
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(5f, 5f, 0f), go.transform.localPosition);
    }
}
