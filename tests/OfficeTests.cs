/*
 * Plays a fresh Office for each test through typed commands, then reads components and visibility
 * to check one behaviour of the night. xUnit makes a new instance of the class for each fact, so
 * no scene state carries between tests. Play requires each command to answer "", so an unknown
 * name or method fails at once. Until steps in whole seconds because the characters' moves are
 * random. Timings follow from the 0.02 s frame: "wait s" runs round(s / 0.02) frames.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job of the night, played through the example's office as a player types it.
public class OfficeTests
{
    readonly Office office = new Office();

    void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.Equal("", office.Do(command));
        }
    }

    /// <summary>
    /// Returns the first component of that type on the named object, or null if it has none. A name
    /// that is not registered throws.
    /// </summary>
    T Get<T>(string name) => office.objects[name].GetComponent<T>();

    bool Shown(string name) => office.objects[name].activeSelf;

    // Plays second by second, winding the generator, until done (the moves are random).
    void Until(Func<bool> done)
    {
        // Gives up after 300 seconds and then fails on the assert below. Each step winds the
        // generator once; by the power test's numbers, 10 s costs 10 and three winds add 3, so
        // this keeps the charge about level.
        for (var i = 0; i < 300 && !done(); i++)
        {
            Play("wait 1", "generator windswc");
        }
        Assert.True(done());
    }

    [Fact]
    public void NightClockShowsTheSecondsAndTheEndIsWon()
    {
        // Shortened to 60 s so the test is quick. The clock reads "30" halfway, and the win panel
        // appears only once the full 60 s have run.
        Get<DIMAS>("dimas").timeToWinRoundStatic = 60;
        Play("wait 30");
        Assert.Equal("30", Get<Text>("timer").text);
        Assert.False(Shown("winpanel"));
        Play("wait 30");
        Assert.True(Shown("winpanel"));
        Assert.True(Get<AudioSource>("winpanel").isPlaying);
    }

    [Fact]
    public void DimasHeldOutByTheShutDoorGoesBack()
    {
        var dimas = Get<DIMAS>("dimas");
        // One frame runs Start. A rotation y of ±1 is a half turn about the vertical axis.
        Play("wait 0.02");
        Assert.Equal(1, Math.Abs(dimas.transform.rotation.y), 3);
        Until(() => dimas.currentPoint == 3);
        // Holding for 6 s outlasts TimeToDefend of 5, so Dimas is back at point 0, in dimas0's
        // position.
        Play("hold door", "wait 6", "release");
        Assert.Equal(0, dimas.currentPoint);
        Assert.Equal(office.objects["dimas0"].transform.position, dimas.transform.position);
    }

    [Fact]
    public void DimasLeftAloneComesInAndScreams()
    {
        var dimas = Get<DIMAS>("dimas");
        Until(() => dimas.currentPoint == 4);
        Assert.False(dimas.GetComponent<AudioSource>().isPlaying);
        Play("wait 40");
        Assert.True(dimas.GetComponent<AudioSource>().isPlaying);
        // The shortest draw after the scream is no new move (each would replay it).
        dimas.MoveTime = 20;
        for (var i = 0; i < 10; i++)
        {
            Play("wait 0.02");
            Assert.Equal(20, dimas.MoveTime);
        }
    }

    [Fact]
    public void MokichInTheLightGoesBack()
    {
        var mokich = Get<Mokich>("mokich");
        Until(() => mokich.currentPoint == 1);
        // Holding for 4 s outlasts ttd of 3. The spotlight stays lit only while held.
        Play("hold mokich", "wait 4");
        Assert.True(Get<cumera>("camera").IsLight);
        Assert.True(Shown("spotlight"));
        Assert.Equal(0, mokich.currentPoint);
        Play("release");
        Assert.False(Get<cumera>("camera").IsLight);
        Assert.False(Shown("spotlight"));
    }

    [Fact]
    public void MokichLeftAloneComesInAndScreams()
    {
        var mokich = Get<Mokich>("mokich");
        Until(() => mokich.currentPoint == 2);
        Play("wait 15");
        Assert.True(mokich.GetComponent<AudioSource>().isPlaying);
        // Even with the shortest draw, the light no longer sends him back.
        Play("hold mokich", "wait 0.02");
        mokich.MoveTime = 5;
        Play("wait 1", "release");
        Assert.Equal(2, mokich.currentPoint);
    }

    [Fact]
    public void SemaCheIsSentBackByHidingElseScreams()
    {
        var semache = Get<SemaChe>("semache");
        // MoveTime is 10, so at 10.1 s (505 frames) Semache has made its first move, to (8, 1, 0).
        // A y of -0.707 is a quarter turn.
        Play("wait 10.1");
        Assert.Equal(1, semache.currentPoint);
        Assert.Equal(-0.707, semache.transform.rotation.y, 3);
        Assert.True(Get<door>("semachedoor").IsOpen);
        Assert.True(Get<AudioSource>("semachedoor").isPlaying);
        // hideSwitch2 toggles hiding. Hidden for 20 s sends Semache back to point 0 with its door
        // shut; unhidden, 30 s brings it to point 3, and 10 s more ends in the scream.
        Play("player hideSwitch2", "wait 20");
        Assert.Equal(0, semache.currentPoint);
        Assert.False(Get<door>("semachedoor").IsOpen);
        Play("player hideSwitch2", "wait 30");
        Assert.Equal(3, semache.currentPoint);
        Play("wait 10");
        Assert.True(semache.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void DoorShutsWhileHeld()
    {
        // The drag arrives during a frame, so at least one frame must run before the animator
        // shows the door shut.
        Play("hold door", "wait 0.02");
        Assert.False(Get<Animator>("door").GetBool("IsOpen"));
        Play("release", "wait 0.02");
        Assert.True(Get<Animator>("door").GetBool("IsOpen"));
    }

    [Fact]
    public void PowerRunsDownIsWoundUpAndWithoutItTheDoorStaysOpen()
    {
        Play("wait 10");
        // The charge is 120 at the start and drops to 110 after 10 s. Three winds then make 113,
        // and the following 114 s empty it, so the held door loses power and stays open.
        Assert.Equal(110, Get<Slider>("generator").value);
        Play("generator windswc", "generator windswc", "generator windswc", "wait 0.02");
        Assert.Equal(113, Get<Slider>("generator").value);
        Assert.True(Get<door>("door").IsPower);
        Play("wait 114", "hold door", "wait 1");
        Assert.False(Get<door>("door").IsPower);
        Assert.True(Get<Animator>("door").GetBool("IsOpen"));
    }

    [Fact]
    public void CameraGoesToEachPlaceLooksUpAndLights()
    {
        var camera = office.objects["camera"].transform;
        // Each button puts the camera at its place's position and rotation; ExitCum returns it to
        // the office.
        foreach (var (button, place) in new[] { ("Cum1", "cam1"), ("Cum2", "cam2"), ("Cum3", "cam3"), ("ExitCum", "office") })
        {
            Play("camera " + button);
            Assert.Equal(office.objects[place].transform.position, camera.position);
            Assert.Equal(office.objects[place].transform.rotation, camera.rotation);
        }
        Play("camera CmrLookSwitch");
        Assert.True(Get<Animator>("camera").GetBool("IsUp"));
        Play("camera CmrLookSwitch");
        Assert.False(Get<cumera>("camera").IsUp);
        Assert.False(Get<Animator>("camera").GetBool("IsUp"));
        Play("camera LightOn");
        Assert.True(Shown("spotlight"));
        Play("camera LightOff");
        Assert.False(Shown("spotlight"));
    }

    [Fact]
    public void PlayerTurnsAndHides()
    {
        var player = Get<cumanimlook>("player");
        // Sending each switch a second time turns it back off.
        Play("player CmrLookSwitch", "player hideSwitch2");
        Assert.True(player.IsTurned && player.IsHide2);
        Assert.True(player.animator.GetBool("IsTurned") && player.animator.GetBool("IsHide2"));
        Play("player CmrLookSwitch", "player hideSwitch2");
        Assert.False(player.animator.GetBool("IsTurned") || player.animator.GetBool("IsHide2"));
    }

    [Fact]
    public void LaptopSwapsTheCanvases()
    {
        // cameracanvas is built active, and the first frame hides it. Clicking the laptop then
        // shows it, moves the camera to cam1, and a second click swaps the canvases back.
        Play("wait 0.02");
        Assert.False(Shown("cameracanvas"));
        Play("click laptop");
        Assert.Equal(office.objects["cam1"].transform.position, office.objects["camera"].transform.position);
        Assert.True(Shown("cameracanvas"));
        Assert.False(Shown("officecanvas"));
        Play("click laptop");
        Assert.False(Shown("cameracanvas"));
        Assert.True(Shown("officecanvas"));
    }

    [Fact]
    public void TabletRaisesAndLowers()
    {
        string[] parts = { "tabletcanvas2", "tabletcanvas3", "go2dl", "go2dl2", "go2dl3" };
        // No frame runs before this click. The collider, built disabled, is turned on by the raise
        // and off again by the lowering.
        Play("click tablet");
        Assert.True(Get<Animator>("tablet").GetBool("isUp"));
        Assert.True(Get<BoxCollider>("tablet").enabled);
        Assert.All(parts, part => Assert.True(Shown(part)));
        Play("click tablet");
        Assert.False(Get<BoxCollider>("tablet").enabled);
        Assert.All(parts, part => Assert.False(Shown(part)));
    }

    [Fact]
    public void RadioIsMutedByAClick()
    {
        // The radio's AudioSource is enabled after one frame, and a click disables it.
        Play("wait 0.02", "click radio");
        Assert.False(Get<AudioSource>("radio").enabled);
    }
}
