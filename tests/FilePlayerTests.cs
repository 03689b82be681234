/*
 * Checks start-up (scene 0) and the two file players (scenes 1 and 2). Each test writes settings
 * lines and clips through Settings and Clip, advances the clock with Run, and reads back player
 * states, camera masks, subtitles and Android calls. Waits add up from the scene load: 1.6 s then
 * 9.4 s reaches 12.6 s, where the tests find the movie playing.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Start-up, the file player (scene 1) and the panoramic file player (scene 2).</summary>
public class FilePlayerTests : SceneTest
{
    [Theory]
    [InlineData("20", 2)]
    [InlineData("", 1)]
    public void StartUpAsksForTheModeAndLoadsItsScene(string mode, int scene)
    {
        // The mode comes back through setModel: "20" leads to scene 2, and an empty answer leads
        // to scene 1.
        Run("scene 0", "wait 0.1");
        Assert.Equal(new[] { "onGetModel()" }, AndroidJavaObject.Calls);
        Obj("Main").SendMessage("setModel", mode);
        Run("wait 0.04");
        Assert.Equal(scene, Engine.Scene);
    }

    [Fact]
    public void FilePlayerShowsTheAdvertThenTheMovieInItsModeWithSubtitles()
    {
        string movie = Clip("movie.mp4", 60000);
        // The subtitles sit beside the movie under the same name with .srt. Cue 1 spans 1 to 2 s
        // with two lines, and cue 2 spans 3 to 4 s.
        File.WriteAllText(Path.ChangeExtension(movie, ".srt"), "1\n00:00:01,000 --> 00:00:02,000\nHello\nthere\n\n2\n00:00:03,000 --> 00:00:04,000\nWorld\n");
        Settings("1", movie);
        Run("scene 1", "wait 1.6");
        var screen = Get<MediaPlayerCtrl>("Screen");
        var advert = Get<AdvertisingPlayCtrl>("Advert");
        Assert.EndsWith("volume 0, file://" + movie, screen.ToString());
        Assert.Equal(MediaState.READY, advert.GetState());
        Run("wait 1.6");
        Assert.Equal(MediaState.PLAYING, advert.GetState());
        Assert.Equal(0f, Obj("zhezhaowu").renderer.material.color.a);

        Run("wait 9.4");
        Assert.True(Obj("ScreenLeft").activeSelf && Obj("ScreenRight").activeSelf);
        Assert.False(Obj("Screen").renderer.enabled);
        Assert.False(Obj("Advert").activeSelf);
        Assert.Equal(MediaState.STOPPED, advert.GetState());
        // ~(1 << 9) shows every layer but 9 to the left camera, and ~(1 << 8) every layer but 8 to
        // the right one. The -1 in other tests means all layers.
        Assert.Equal(~(1 << 9), Get<Camera>("CameraLeft").cullingMask);
        Assert.Equal(~(1 << 8), Get<Camera>("CameraRight").cullingMask);
        Assert.Equal(MediaState.PLAYING, screen.GetState());
        Assert.InRange(screen.GetSeekPosition(), 0, 200);
        Assert.Contains("volume 0.5", screen.ToString());

        // The movie is near 0 at 12.6 s. 1.2 s more puts it near 1.2 s, inside cue 1; the next
        // second brings it near 2.2 s, between cues; and the next near 3.2 s, inside cue 2.
        Run("wait 1.2");
        Assert.Equal("Hello\nthere", Get<TextMesh>("Subtitles").text);
        Run("wait 1");
        Assert.Equal("", Get<TextMesh>("Subtitles").text);
        Run("wait 1");
        Assert.Equal("World", Get<TextMesh>("Subtitles").text);
    }

    [Fact]
    public void ModeZeroShowsTheMainScreenToBothEyesWithoutSubtitlesWhenThereIsNoSrt()
    {
        Settings("0", Clip("plain.mp4", 60000));
        Run("scene 1", "wait 12.6");
        Assert.True(Obj("Screen").renderer.enabled);
        Assert.False(Obj("ScreenLeft").activeSelf);
        Assert.Equal(-1, Get<Camera>("CameraLeft").cullingMask);
        Assert.Equal(MediaState.PLAYING, Get<MediaPlayerCtrl>("Screen").GetState());
        Assert.Equal("", Get<TextMesh>("Subtitles").text);
    }

    [Fact]
    public void WithoutTheSettingsFileOnlyTheAdvertPlaysAndTheCamerasHold()
    {
        Settings();
        Run("scene 1", "wait 12.6");
        Assert.Equal(MediaState.NOT_READY, Get<MediaPlayerCtrl>("Screen").GetState());
        Assert.Equal(MediaState.PLAYING, Get<AdvertisingPlayCtrl>("Advert").GetState());
        // Without the file, the left camera's play mode stays "100" and its mask stays on all
        // layers.
        Assert.Equal("100", Get<CameraSeeControlLeft>("CameraLeft").sPlayMode);
        Assert.Equal(-1, Get<Camera>("CameraLeft").cullingMask);
    }

    [Fact]
    public void TheModeIsTheFirstLineAndThePathTheLastAndModeTenLoadsItAsItIs()
    {
        Settings("10", "/not/this.mp4", "http://localhost/movie.mp4");
        Run("scene 1", "wait 1.6");
        Assert.EndsWith(", http://localhost/movie.mp4", Get<MediaPlayerCtrl>("Screen").ToString());
        // The frame that plays it: a stream's timer runs out 100 ms later on the clock.
        Run("wait 10.92");
        Assert.True(Obj("Screen").renderer.enabled);
        Assert.Equal(MediaState.PLAYING, Get<MediaPlayerCtrl>("Screen").GetState());
    }

    [Fact]
    public void ALastLineOfOneSpaceLoadsNothing()
    {
        // A last line of one space is taken as the path, so the movie on the line before it is not
        // loaded.
        Settings("0", Clip("plain.mp4", 60000), " ");
        Run("scene 1", "wait 1.6");
        Assert.Equal(MediaState.NOT_READY, Get<MediaPlayerCtrl>("Screen").GetState());
    }

    [Fact]
    public void ModeTwentyGoesBackToStartUp()
    {
        Settings("20", Clip("plain.mp4", 60000));
        Run("scene 1", "wait 1.56");
        Assert.Equal(0, Engine.Scene);
    }

    [Fact]
    public void ControlPlayModesChangeTheLayoutAndISPlayerPlaysAPathAfterOneSecond()
    {
        Settings();
        Run("scene 1", "wait 1.6", "send FilePlayer controlPlayModes 2", "wait 0.04");
        Assert.True(Obj("ScreenLeft").activeSelf);
        Assert.Equal(~(1 << 9), Get<Camera>("CameraLeft").cullingMask);
        Run("send FilePlayer controlPlayModes 3", "wait 0.04");
        Assert.False(Obj("ScreenLeft").activeSelf || Obj("Screen").renderer.enabled);
        Assert.Equal(-1, Get<Camera>("CameraLeft").cullingMask);
        Run("send FilePlayer controlPlayModes 1", "wait 0.04");
        Assert.True(Obj("Screen").renderer.enabled);

        // READY at 0.9 s and PLAYING at 1.1 s bracket the one-second delay before ISPlayer plays.
        Run("send FilePlayer ISPlayer " + Clip("plain.mp4", 60000), "wait 0.9");
        var screen = Get<MediaPlayerCtrl>("Screen");
        Assert.Equal(MediaState.READY, screen.GetState());
        Run("wait 0.2");
        Assert.Equal(MediaState.PLAYING, screen.GetState());
    }

    [Fact]
    public void WhenTheMoviesTimeIsUpItStopsAndPlaysAgainThreeSecondsLater()
    {
        Settings("0", Clip("short.mp4", 1000));
        Run("scene 1", "wait 12.5");
        var screen = Get<MediaPlayerCtrl>("Screen");
        Assert.Equal(MediaState.PLAYING, screen.GetState());
        // The movie's timer runs on the clock, not on the frames, and a busy machine can hold its
        // handler back: frames go on until it has fired.
        for (var clock = Stopwatch.StartNew(); screen.GetState() != MediaState.STOPPED && clock.ElapsedMilliseconds < 10000; Run("wait 0.04"))
            Thread.Sleep(100);
        // The loop gives up after 10 s of wall time, and this check then reports the state it last
        // saw.
        Assert.Equal(MediaState.STOPPED, screen.GetState());
        Run("wait 2.9");
        Assert.Equal(MediaState.STOPPED, screen.GetState());
        Run("wait 0.1");
        Assert.Equal(MediaState.PLAYING, screen.GetState());
    }

    [Fact]
    public void PanoramicPlayerPlaysModeTwentyAndItsBackButtonRereadsTheFile()
    {
        string movie = Clip("movie.mp4", 60000);
        // Scene 2 also reads the second line: "0" keeps the scene on Back, while "1" further down
        // makes Escape go to scene 0.
        Settings("20", "0", movie);
        Run("scene 2", "wait 2.22");
        var screen = Get<MediaPlayerCtrl>("Screen");
        Assert.EndsWith("volume 0, file://" + movie, screen.ToString());
        Run("wait 0.04");
        Assert.Equal(MediaState.PLAYING, screen.GetState());
        Assert.Contains("volume 0.5", screen.ToString());
        Assert.Equal("20", Get<CameraSeeControlRight>("CameraRight").sPlayMode);

        // A click 5.1 s after the touch makes no Android call. A click right after a new touch
        // calls StartActivity1(showBack) and shows zhezhaowu, whose alpha is 0 two seconds later.
        Run("touch", "wait 5.1", "click 返回", "wait 0.04");
        Assert.Empty(AndroidJavaObject.Calls);
        Run("touch", "click 返回", "wait 0.04");
        Assert.Equal(new[] { "StartActivity1(showBack)" }, AndroidJavaObject.Calls);
        Assert.True(Obj("zhezhaowu").activeSelf);
        Run("wait 2");
        Assert.Equal(0f, Obj("zhezhaowu").renderer.material.color.a);
        Assert.Equal(2, Engine.Scene);

        Settings("20", "1", movie);
        Run("key Escape", "wait 1");
        Assert.Equal(0, Engine.Scene);
    }

    [Fact]
    public void BackWithAOneLineFileChangesNothing()
    {
        // With a single line there is no second line to read: Back still calls the activity, but
        // nothing fades and the scene stays.
        Settings("20");
        Run("scene 2", "key Escape", "wait 1");
        Assert.Equal(new[] { "StartActivity1(showBack)" }, AndroidJavaObject.Calls);
        Assert.False(Obj("zhezhaowu").activeSelf);
        Assert.Equal(2, Engine.Scene);
    }
}
