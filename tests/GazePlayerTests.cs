/*
 * Plays gazed clips in scenes 3 and 4. It sends the host's messages, such as setModel, SetPostion,
 * Play, Pause and NetWorkChange, to the camera rig, and aims the rig at a control for some
 * seconds. Playing gets scene 3 past its count-down with a clip running from a given millisecond,
 * and Gaze aims and waits. Checks read GetStatus codes, panel objects, labels, the light and the
 * Android calls in order.
 */
using UnityEngine;
using Xunit;

/// <summary>The host-driven gaze player (scene 3) and the host panoramic player (scene 4).</summary>
public class GazePlayerTests : SceneTest
{
    const string Rig = "OVRCameraController";

    static GarneLioMediaPlayerCtrl Media => Get<GarneLioMediaPlayerCtrl>("Screen");

    /// <summary>Scene 3 past its start count-down, the clip playing from the position.</summary>
    static void Playing(int milliseconds, int from)
    {
        // 3.1 s passes the count-down, which reads "3" at the start and "1" by 3.1 s. SetPostion
        // is sent before Play, so the clip begins at that position.
        Run("scene 3", "wait 3.1", $"send {Rig} SetPostion {from}", $"send {Rig} Play " + Clip("gaze.mp4", milliseconds), "wait 0.04");
    }

    static void Gaze(string target, float seconds) => Run($"aim {Rig} {target}", $"wait {seconds}");

    [Fact]
    public void HostDrivenPlayerFollowsTheHostsMessages()
    {
        Run("scene 3", "wait 0.04");
        Assert.Equal("3", Get<TextMesh>("daojishi").text);
        Run("wait 3.06");
        Assert.Equal("1", Get<TextMesh>("daojishi").text);
        Assert.False(Obj("daojishi").activeSelf);
        Assert.Equal(0.2f, Get<Light>("Light").intensity);
        Assert.Equal(new[] { "onGetModel()" }, AndroidJavaObject.Calls);
        Run("wait 7");
        // Calls[1] is the second call: onReday() has come by 10.1 s after the scene load,
        // following onGetModel().
        Assert.Equal("onReday()", AndroidJavaObject.Calls[1]);

        Run($"send {Rig} setModel 1", $"send {Rig} SetPostion 5000", $"send {Rig} Play " + Clip("long.mp4", 3725000), "wait 0.04");
        Assert.Equal(3, Media.GetStatus());
        // Play starts at 5000 ms, and one 0.04 s step allows up to 5040.
        Assert.InRange(Media.GetSeekPosition(), 5000, 5040);
        Assert.True(Obj("ScreenLeft").activeSelf && !Obj("Screen").renderer.enabled);
        Assert.Equal(~(1 << 8), Get<Camera>("CameraRight").cullingMask);
        // 3725000 ms is 3725 s, or 62 minutes and 5 seconds, shown as 62:05 with no hour field.
        Assert.Equal("62:05", Get<UILabel>("EndTime").text);
        Assert.True(Obj("AlertLoading").activeSelf);
        Run("wait 0.4");
        Assert.False(Obj("AlertLoading").activeSelf);

        Run($"send {Rig} Pause");
        Assert.Equal(4, Media.GetStatus());
        Run($"send {Rig} Resume");
        Assert.Equal(3, Media.GetStatus());
        string[] alerts = { "AlertNoResource", "AlertDataError", "AlertNetworkLost" };
        string[] messages = { "NoResource", "DataError", "NetWorkChange 0" };
        for (int i = 0; i < 3; i++)
        {
            Run($"send {Rig} {messages[i]}");
            // Each message shows exactly its own alert and hides the other two, whatever was shown
            // before.
            for (int j = 0; j < 3; j++) Assert.Equal(i == j, Obj(alerts[j]).activeSelf);
        }
        Run($"send {Rig} NetWorkChange 1", "wait 0.04");
        Assert.True(Obj("AlertNetworkLost").activeSelf);
        Assert.False(Obj("NullWifi").activeSelf);
        Run($"send {Rig} NetWorkChange 2", "wait 0.04");
        Assert.True(Obj("NullWifi").activeSelf);
        Assert.Equal(4, Media.GetStatus());

        Run("key Escape", "wait 0.02");
        // Calls[^1] is the last call: Escape ends with onFinish(4, -1) and leaves status 5.
        Assert.Equal("onFinish(4, -1)", AndroidJavaObject.Calls[^1]);
        Assert.Equal(5, Media.GetStatus());
    }

    [Theory]
    [InlineData("3", false, false)]
    [InlineData("10", false, true)]
    [InlineData("11", true, false)]
    public void EachModeHasItsScreenLayout(string mode, bool sides, bool main)
    {
        Run("scene 3", "wait 0.04", $"send {Rig} setModel {mode}", $"send {Rig} Play " + Clip("gaze.mp4", 60000), "wait 0.04");
        Assert.Equal(sides, Obj("ScreenLeft").activeSelf);
        Assert.Equal(main, Obj("Screen").renderer.enabled);
    }

    [Fact]
    public void GazePausesResumesSeeksAndFadesThePanel()
    {
        Playing(60000, 20000);
        Gaze("ShowCtrl", 1);
        Assert.True(Obj("Ctrl").activeSelf);
        Assert.Equal(1f, Get<UISprite>("Rew").alpha);

        Gaze("PlayPause", 1.6f);
        Assert.Equal(4, Media.GetStatus());
        Assert.Equal(1f, Get<Light>("Light").intensity);
        Run("wait 2");
        Assert.Equal(4, Media.GetStatus());
        // The short look at ShowCtrl takes the gaze off PlayPause, so the next look at PlayPause
        // is timed anew.
        Gaze("ShowCtrl", 0.04f);
        Gaze("PlayPause", 1.6f);
        Assert.Equal(3, Media.GetStatus());
        Assert.Equal(0.2f, Get<Light>("Light").intensity);

        Gaze("Rew", 2.6f);
        Assert.True(Obj("AlertSeeking").activeSelf);
        string shown = Get<UILabel>("NowTime").text;
        // The clip started at 20000 ms, and after 2.6 s on Rew the shown time reads 00:19 with
        // AlertSeeking up.
        Assert.Equal("00:19", shown);
        Gaze("ShowCtrl", 0.02f);
        Assert.False(Obj("AlertSeeking").activeSelf);
        // Looking away ends the seek: the alert goes and the clip sits at the shown 19 s, compared
        // in whole seconds through integer division.
        Assert.Equal(19, Media.GetSeekPosition() / 1000);

        Gaze("Screen", 1);
        Assert.False(Obj("Ctrl").activeSelf);
        Assert.Equal(0f, Get<UISprite>("Rew").alpha);
    }

    [Fact]
    public void RewindStopsAtTheStartAndFastForwardBeforeTheEnd()
    {
        Playing(10000, 1000);
        Run($"send {Rig} Pause");
        Gaze("ShowCtrl", 1);
        Gaze("Rew", 1.6f);
        // From 1000 ms, 1.6 s of Rew stops at 00:00 rather than going below it.
        Assert.Equal("00:00", Get<UILabel>("NowTime").text);
        Gaze("ShowCtrl", 0.02f);
        Assert.Equal(0, Media.GetSeekPosition());

        Gaze("FF", 4);
        Gaze("ShowCtrl", 0.02f);
        // 4 s of FF from the start ends at 8000, two seconds short of the 10000 ms clip.
        Assert.Equal(8000, Media.GetSeekPosition());
    }

    [Fact]
    public void VolumeStepsByATenthWhileTheGazeHolds()
    {
        Playing(60000, 0);
        Gaze("ShowCtrl", 1);
        Gaze("Volume-", 3.1f);
        // Precision 3 compares to three decimals, and the slider and the player's volume must
        // agree.
        Assert.Equal(0.8f, Get<UISlider>("VolumeBar").value, 3);
        Assert.Equal(0.8f, Media.GetVolume(), 3);
        Gaze("Volume+", 2.1f);
        Assert.Equal(0.9f, Media.GetVolume(), 3);
    }

    [Fact]
    public void CenterShowsTheHintsCountsDownAndShowsTheControlBar()
    {
        // The flag is static and outlives a test, so it is cleared first to show that Center sets
        // it.
        OpenDiveSensor.StartPerspectiveReduction = false;
        Playing(60000, 0);
        Gaze("Center", 1.6f);
        Assert.True(Obj("tishi1").activeSelf && OpenDiveSensor.StartPerspectiveReduction);
        Assert.False(Obj("ShowCtrl").activeSelf);
        Gaze("Screen", 0.1f);
        Assert.Equal("3", Get<TextMesh>("tishi2").text);
        Run("wait 1");
        Assert.Equal("2", Get<TextMesh>("tishi2").text);
        // The hint counts 3, then 2. 3.1 s after the Screen gaze began, tishi2 is gone and
        // ShowCtrl is back.
        Run("wait 2");
        Assert.False(Obj("tishi2").activeSelf);
        Assert.True(Obj("ShowCtrl").activeSelf);
    }

    [Fact]
    public void OnMobileDataSeeResumesAndNoSeeQuits()
    {
        Playing(60000, 0);
        Run($"send {Rig} NetWorkChange 2");
        Gaze("See", 1.6f);
        Assert.Equal(3, Media.GetStatus());
        Assert.False(Obj("NullWifi").activeSelf);
        Assert.True(Obj("ShowCtrl").activeSelf);

        Run($"send {Rig} NetWorkChange 2");
        // A second NetWorkChange 2 brings the choice back. NoSee starts daojishiTC, and 3.1 s
        // later the app finishes with the light at full.
        Gaze("NoSee", 1.6f);
        Assert.True(Obj("daojishiTC").activeSelf);
        Run("wait 3.1");
        Assert.Equal("onFinish(4, -1)", AndroidJavaObject.Calls[^1]);
        Assert.Equal(1f, Get<Light>("Light").intensity);
    }

    [Fact]
    public void OnCompletionCountsDownBrightensAndQuits()
    {
        Playing(60000, 0);
        Run($"send {Rig} onCompletion", "wait 0.04");
        Assert.Equal(1f, Get<Light>("Light").intensity);
        // onCompletion brightens the light at once but finishes only after the 3.1 s count.
        Assert.DoesNotContain("onFinish(4, -1)", AndroidJavaObject.Calls);
        Run("wait 3.1");
        Assert.Equal("onFinish(4, -1)", AndroidJavaObject.Calls[^1]);
    }

    [Fact]
    public void HostPanoramicPlayerPlaysOnlyInModeTwenty()
    {
        string clip = Clip("pano.mp4", 60000);
        Run("scene 4", "wait 1.52");
        Assert.Equal(new[] { "onGetModel()" }, AndroidJavaObject.Calls);
        Run("wait 0.5", $"send {Rig} NetWorkChange 0", $"send {Rig} NetWorkChange 1");
        Assert.Equal(new[] { "onGetModel()", "onReday()", "getPalyData()" }, AndroidJavaObject.Calls);

        Run($"send {Rig} Play " + clip, "wait 0.1");
        // Before setModel 20, Play only loads the clip, READY and muted; after it, the same Play
        // gives status 3.
        Assert.EndsWith("READY 0/60000 ms, volume 0, " + clip, Media.ToString());
        Run($"send {Rig} setModel 20", $"send {Rig} Play " + clip, "wait 0.1");
        Assert.Equal(3, Media.GetStatus());
        Assert.Equal("20", Get<CameraSeeControlLeft>("CameraLeft").sPlayMode);
        Run($"send {Rig} Pause");
        Assert.Equal(4, Media.GetStatus());
        Run($"send {Rig} Resume", "key Escape", "wait 0.02");
        Assert.Equal("onFinish(4, -1)", AndroidJavaObject.Calls[^1]);
    }
}
