/*
 * Drives scene 5 through scripted commands and checks its objects. Each test starts from the
 * constructor's scene load and 0.02 s step. It then feeds commands to Run and reads objects back
 * through Obj and Get. Android calls and logged lines are checked through AndroidJavaObject.Calls
 * and Engine.Output.
 */
using UnityEngine;
using Xunit;

/// <summary>The bench scripts of scene 5.</summary>
public class BenchTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test, and later waits
    /// add to its 0.02 s.
    /// </summary>
    public BenchTests() => Run("scene 5", "wait 0.02");

    [Fact]
    public void LogoLoadsAtThreeSecondsTheLeftMutedAndPlaysAtSix()
    {
        // The clock stands at 0.02 + 2.96 = 2.98 s, short of three seconds, so the left logo is
        // still NOT_READY. 0.04 more brings it to 3.02 s.
        Run("wait 2.96");
        Assert.Equal(MediaState.NOT_READY, Get<MediaPlayerCtrl>("LogoLeft").GetState());
        Run("wait 0.04");
        Assert.StartsWith("MediaPlayerCtrl READY 0/60000 ms, volume 0, " + Scenes.LogoClip, Get<MediaPlayerCtrl>("LogoLeft").ToString());
        Assert.StartsWith("MediaPlayerCtrl READY 0/60000 ms, volume 1, ", Get<MediaPlayerCtrl>("LogoRight").ToString());
        Run("wait 3");
        Assert.Equal(MediaState.PLAYING, Get<MediaPlayerCtrl>("LogoLeft").GetState());
        Assert.Equal(MediaState.PLAYING, Get<MediaPlayerCtrl>("LogoRight").GetState());
    }

    [Fact]
    public void TouchShowsTheCanvasAndTheSwitchesTurnTouchOrbAndSwapTheCameras()
    {
        Run("touch", "wait 0.02");
        Assert.True(Obj("UICan").activeSelf);
        Run("wait 5.1");
        Assert.False(Obj("UICan").activeSelf);

        // TouchOrb is on when the touch comes. The rig's yaw then reads 350, which is -10 degrees
        // brought into [0, 360) by the stub's eulerAngles.
        Run("send UIControl rotClick", "touch 50 0", "wait 0.02");
        Assert.True(Get<TouchOrb>("ovrCam").enabled);
        Assert.False(Obj("objRC1").activeSelf);
        Assert.Equal(350f, Obj("ovrCam").transform.localEulerAngles.y, 2);
        Run("send UIControl rotClick");
        Assert.False(Get<TouchOrb>("ovrCam").enabled);
        Assert.True(Obj("objRC1").activeSelf);

        Run("send UIControl rotClick", "send UIControl ScreenClick");
        Assert.Equal((2f, 0f, 0f), (Get<Camera>("Cam").depth, Get<Camera>("LeftCam").depth, Get<Camera>("rightCam").depth));
        Assert.True(Obj("objSC1").activeSelf && !Obj("objSC2").activeSelf);
        Assert.True(Get<TouchOrb>("ovrCam").enabled);
        Run("send UIControl ScreenClick");
        Assert.Equal((0f, 2f, 2f), (Get<Camera>("Cam").depth, Get<Camera>("LeftCam").depth, Get<Camera>("rightCam").depth));
        Assert.False(Get<TouchOrb>("ovrCam").enabled);
        Assert.True(Obj("objRC1").activeSelf && Obj("objSC2").activeSelf);
    }

    [Fact]
    public void LayoutButtonsRestartTheAdvertAndSwapTheScreens()
    {
        Run("wait 1", "click 1", "wait 0.02");
        Assert.True(Obj("Zuoping").activeSelf && Obj("Youping").activeSelf);
        Assert.False(Obj("Ping").renderer.enabled);
        Assert.InRange(Get<AdvertisingPlayCtrl>("Ping").GetSeekPosition(), 0, 20);
        Run("click 2", "wait 0.02");
        Assert.False(Obj("Zuoping").activeSelf || Obj("Youping").activeSelf);
        Assert.True(Obj("Ping").renderer.enabled);
        Assert.Equal(MediaState.PLAYING, Get<AdvertisingPlayCtrl>("Ping").GetState());
    }

    [Fact]
    public void MouseDragsTheBlockWithinItsRangeAndSkipsAnOvershoot()
    {
        // The block starts at x 0. A press at 590 and a move to 640 leave it there, and the move
        // to 700 is the overshoot the test expects to be skipped.
        Run("mouse 590 360 down", "wait 0.02", "mouse 640 360 move", "wait 0.02");
        Assert.Equal(0f, Obj("jindukuai").transform.position.x, 3);
        Run("mouse 700 360 move", "wait 0.02");
        Assert.Equal(0f, Obj("jindukuai").transform.position.x, 3);
        // The move to 600 is made with the button held. The release comes before the move to 630,
        // so that move is made with the button up, and the block is then at -0.4.
        Run("mouse 600 360 move", "wait 0.02", "mouse 600 360 up", "mouse 630 360 move", "wait 0.02");
        Assert.Equal(-0.4f, Obj("jindukuai").transform.position.x, 3);
    }

    [Fact]
    public void ControllerRayMovesTheBlockToTheHitsX()
    {
        Run("aim Remote jindukuai", "wait 0.02");
        Assert.Equal(-0.425f, Obj("jindukuai").transform.position.x, 3);
    }

    [Fact]
    public void StartLogsTheAnglesAndTheButtonTurnsTheStand()
    {
        // IndexOf finds the first "x:0" and GetRange takes it and the next two lines, so the three
        // angles must be logged one after another in this order.
        Assert.Equal(new[] { "x:0", "Y:0", "Z:0" }, Engine.Output.GetRange(Engine.Output.IndexOf("x:0"), 3));
        Run("click SHENQIDESHI", "wait 0.02");
        var angles = Obj("serviceStand").transform.localEulerAngles;
        Assert.Equal(329.2f, angles.x, 2);
        Assert.Equal(346.874f, angles.y, 2);
        Assert.Equal(322.671f, angles.z, 2);
    }

    [Fact]
    public void ModelButtonAsksTheActivityAndTheAnswerRelabelsIt()
    {
        // The second click finds the button by its new text "A:Pixel 9", so it only lands if the
        // answer sent to textttes relabelled it. Each of the two clicks adds one funMobileModel()
        // call.
        Run("click A:mayemeiyou", "wait 0.02", "send textttes MobileModel Pixel 9", "click A:Pixel 9", "wait 0.02");
        Assert.Equal(new[] { "funMobileModel()", "funMobileModel()" }, AndroidJavaObject.Calls);
    }

    [Fact]
    public void GreeterLogsItsGreeting()
    {
        Assert.Contains("\"dsfefesra\"", Engine.Output);
    }
}
