/*
 * Builds each numbered scene in code and registers its builder, so that loading a number recreates
 * the objects and fills the public fields that its scripts read. Small helpers make plain objects,
 * screens, eye cameras, covers, adverts and gaze controls. Each builder combines them and hands
 * the results to its main script, and some objects are shared, such as the gaze scene's light,
 * alert panel and control bar.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes as Unity would load them for each number, built in code with every public field
/// wired. Screens stand at z 10, the gaze controls in front of them, the cameras at the origin.
/// </summary>
public static class Scenes
{
    public const string LogoClip = "Welreno_logo_video.mp4";
    const int LeftLayer = 8, RightLayer = 9;

    public static void Register()
    {
        // Scene 0 holds only the start-up script. Numbers 1 to 5 map to the builders below, and
        // Engine.Load runs a builder after it has cleared the old scene.
        Engine.Register(0, () => Make("Main").AddComponent<ScenenItialize>());
        Engine.Register(1, FilePlayer);
        Engine.Register(2, PanoramicPlayer);
        Engine.Register(3, GazePlayer);
        Engine.Register(4, HostPanoramicPlayer);
        Engine.Register(5, Bench);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        o.transform.parent = parent?.transform;
        // Activity is set last, after position and parent. The engine wakes a component only once
        // its object is active in the hierarchy, so a script added to an inactive object waits
        // until it is shown.
        o.SetActive(active);
        return o;
    }

    static GameObject Screen(string name, float x, float y = 0, int layer = 0)
    {
        var o = Make(name, x, y, 10);
        // The left and right screens take layers 8 and 9 so that an eye camera can cull the other
        // eye's screen. The other screens stay on layer 0, which both eyes keep.
        o.layer = layer;
        o.AddComponent<Renderer>();
        return o;
    }

    /// <summary>Left, right, main (with the player), up and down.</summary>
    static GameObject[] Screens<T>() where T : MediaPlayerCtrl, new()
    {
        var main = Screen("Screen", 0);
        main.AddComponent<T>();
        // Callers rely on this order: index 0 left, 1 right, 2 the main screen with the player, 3
        // up, 4 down.
        return new[] { Screen("ScreenLeft", -1.5f, 0, LeftLayer), Screen("ScreenRight", 1.5f, 0, RightLayer), main, Screen("ScreenUp", 0, 1.5f), Screen("ScreenDown", 0, -1.5f) };
    }

    static void EyeCameras()
    {
        var left = Make("CameraLeft", -0.03f);
        left.AddComponent<Camera>();
        // Each eye hides the opposite layer. In modes "1" and "11" the left camera's mask is ~(1
        // << 9), which is every layer but ScreenRight's, and the right camera's mask is ~(1 << 8).
        left.AddComponent<CameraSeeControlLeft>().otherEyeLayer = RightLayer;
        var right = Make("CameraRight", 0.03f);
        right.AddComponent<Camera>();
        right.AddComponent<CameraSeeControlRight>().otherEyeLayer = LeftLayer;
    }

    static GameObject Cover()
    {
        // The cover stands at z 1, between the cameras and the screens, and starts inactive. Its
        // Renderer supplies the material whose alpha ChangeSceneOrFunction fades.
        var cover = Make("zhezhaowu", 0, 0, 1, active: false);
        cover.AddComponent<Renderer>();
        cover.AddComponent<ChangeSceneOrFunction>();
        return cover;
    }

    static AdvertisingPlayCtrl Advert(string name, float x)
    {
        var advert = Screen(name, x).AddComponent<AdvertisingPlayCtrl>();
        advert.advertClip = LogoClip;
        return advert;
    }

    static void FilePlayer()
    {
        EyeCameras();
        var screens = Screens<MediaPlayerCtrl>();
        // The subtitles stand at z 9, just in front of the screens. The TextMesh is added first
        // because LoadZiMuMobile writes to it through GetComponent each frame.
        var subtitles = Make("Subtitles", 0, -1, 9);
        subtitles.AddComponent<TextMesh>();
        var player = Make("FilePlayer").AddComponent<TXTFileComFun>();
        player.goAdvMedia = Advert("Advert", 0).gameObject;
        player.goScrMedia_left = screens[0];
        player.goScrMedia_right = screens[1];
        player.goScrMediaPT = screens[2];
        player.goScrMedia_up = screens[3];
        player.goScrMedia_down = screens[4];
        player.skin = new GUISkin();
        player.loadzimu = subtitles.AddComponent<LoadZiMuMobile>();
        player.zhezhaowu = Cover();
    }

    static void PanoramicPlayer()
    {
        EyeCameras();
        var player = Make("PanoramicPlayer").AddComponent<PanoramicVideoPlay>();
        // This player gets a single centre screen, held in its scrMedia_right field.
        player.scrMedia_right = Screen("Screen", 0).AddComponent<MediaPlayerCtrl>();
        player.zhezhaowu = Cover();
    }

    static void HostPanoramicPlayer()
    {
        EyeCameras();
        // The host's `send` lines find objects by name, so they must use this name to reach the
        // player.
        var player = Make("OVRCameraController").AddComponent<GarneLioPanoramicVideoPlay>();
        player.scrMedia_right = Screen("Screen", 0).AddComponent<GarneLioMediaPlayerCtrl>();
        player.zhezhaowu = Cover();
    }

    /// <summary>A gaze control: its icon and its load ring, both drawn on one sprite object with a tagged collider.</summary>
    static (UISprite, UISprite) Control(string name, string tag, float x, float y, float z, GameObject parent)
    {
        var o = Make(name, x, y, z, parent, tag: tag);
        // Rays hit the collider, a flat 0.8 by 0.8 square facing the cameras. The first sprite is
        // the icon, named after the control, and the second is the load ring.
        o.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.1f);
        var icon = o.AddComponent<UISprite>();
        icon.spriteName = name;
        return (icon, o.AddComponent<UISprite>());
    }

    static void GazePlayer()
    {
        EyeCameras();
        var screens = Screens<GarneLioMediaPlayerCtrl>();
        var light = Make("Light", 0, 5, 0);
        light.AddComponent<Light>();
        var changeLight = light.AddComponent<ChangeLight>();
        var rig = Make("VRRig");
        var com = rig.AddComponent<GarnelioComFun>();
        var gaze = rig.AddComponent<VisualSelection>();

        var alert = Make("AlertUI", 0, 1, 9).AddComponent<AlertUI>();
        // The five names give indices 0 to 4 in AlertUI's order. All are inactive children of the
        // panel, so none shows until AlertUIState picks one.
        alert.wish_Alert = new[] { "Loading", "NoResource", "DataError", "NetworkLost", "Seeking" }
            .Select(n => Make("Alert" + n, 0, 1, 9, alert.gameObject, false)).ToArray();
        // NullWifi starts inactive and is the parent of the See and NoSee controls, so those two
        // appear only with it.
        alert.wish_NullWifi = Make("NullWifi", 0, 0, 9, alert.gameObject, false);
        alert.wish_VisualSelection = gaze;

        com.goScrMedia_left = screens[0];
        com.goScrMedia_right = screens[1];
        com.goScrMediaPT = screens[2];
        com.goScrMedia_up = screens[3];
        com.goScrMedia_down = screens[4];
        com.coverObject = Cover();
        com.wish_AlertUI = alert;

        // ShowCtrl is the area below the view that brings up the control bar, Ctrl the bar itself.
        var showCtrl = Make("ShowCtrl", 0, -5, 11, tag: "ShowCtrl");
        // This 8 by 6 area is centred at y −5, so it covers y −8 to −2, and at z 11 it lies behind
        // the screens.
        showCtrl.AddComponent<BoxCollider>().size = new Vector3(8, 6, 0.1f);
        // The bar starts inactive, and every bar control below is its child, so they hide with it.
        var ctrl = Make("Ctrl", 0, -3, 10, active: false);
        Make("Ban", 4, 0, 10, tag: "Ban").AddComponent<BoxCollider>();
        gaze.wish_MediaPlayerCtrl = screens[2].GetComponent<GarneLioMediaPlayerCtrl>();
        gaze.wish_ChangeLight = changeLight;
        gaze.wish_SelectionPonit = Make("SelectionPoint", 0, 0, 0, rig);
        gaze.wish_AlertUI = alert;
        gaze.wish_ShowCtrl = showCtrl;
        gaze.wish_Ctrl = ctrl;
        (gaze.wish_See, gaze.wish_SeeLoad) = Control("See", "See", -1, 0, 9, alert.wish_NullWifi);
        (gaze.wish_NoSee, gaze.wish_NoSeeLoad) = Control("NoSee", "NoSee", 1, 0, 9, alert.wish_NullWifi);
        (gaze.wish_Center, gaze.wish_CenterLoad) = Control("Center", "Center", 0, 3, 10, null);
        (gaze.wish_Rew, gaze.wish_RewLoad) = Control("Rew", "Rew", -2, -3, 10, ctrl);
        // One sprite plays and pauses: VisualSelection retags it between "Pause" and "Play".
        (gaze.wish_Pause, gaze.wish_PauseLoad) = Control("PlayPause", "Pause", -1, -3, 10, ctrl);
        (gaze.wish_Play, gaze.wish_PlayLoad) = (gaze.wish_Pause, gaze.wish_PauseLoad);
        // Replaces the name "PlayPause" that Control gave. The Play and Pause fields both point to
        // this one icon and ring.
        gaze.wish_Pause.spriteName = "暂停";
        (gaze.wish_FF, gaze.wish_FFLoad) = Control("FF", "FF", 0, -3, 10, ctrl);
        (gaze.wish_VolumePlus, gaze.wish_VolumePlusLoad) = Control("Volume+", "Volume+", 1, -3, 10, ctrl);
        (gaze.wish_VolumeMinus, gaze.wish_VolumeMinusLoad) = Control("Volume-", "Volume-", 2, -3, 10, ctrl);
        // Play is left out of this list because it is the same sprite as Pause.
        gaze.wish_CtrlUISprite = new[] { gaze.wish_Rew, gaze.wish_Pause, gaze.wish_FF, gaze.wish_VolumePlus, gaze.wish_VolumeMinus };
        foreach (var sprite in gaze.wish_CtrlUISprite) sprite.alpha = 0;
        var volumeBar = Make("VolumeBar", 3, -3, 10, ctrl);
        gaze.wish_VolumeBarUISprite = volumeBar.AddComponent<UISprite>();
        gaze.wish_VolumeBarUISprite.alpha = 0;
        gaze.wish_VolumeBarUISlider = volumeBar.AddComponent<UISlider>();
        gaze.wish_ProgressBar = Make("ProgressBar", 0, -2.5f, 10, ctrl).AddComponent<UISlider>();
        gaze.wish_NowTime = Make("NowTime", -3, -2.5f, 10, ctrl).AddComponent<UILabel>();
        gaze.wish_EndTime = Make("EndTime", 3, -2.5f, 10, ctrl).AddComponent<UILabel>();
        gaze.wish_Icon = Make("Icon", 0, -4, 10);
        // All nine controls get the same delay of 0.2 and, below, the same limit of 1.
        gaze.wish_SeeTimeDelay = gaze.wish_NoSeeTimeDelay = gaze.wish_CenterTimeDelay = gaze.wish_RewTimeDelay = gaze.wish_PlayTimeDelay
            = gaze.wish_PauseTimeDelay = gaze.wish_FFTimeDelay = gaze.wish_VolumePlusTimeDelay = gaze.wish_VolumeMinusTimeDelay = 0.2f;
        gaze.wish_SeeTimeLimit = gaze.wish_NoSeeTimeLimit = gaze.wish_CenterTimeLimit = gaze.wish_RewTimeLimit = gaze.wish_PlayTimeLimit
            = gaze.wish_PauseTimeLimit = gaze.wish_FFTimeLimit = gaze.wish_VolumePlusTimeLimit = gaze.wish_VolumeMinusTimeLimit = 1f;
        gaze.wish_YCZX = 0.5f;
        gaze.wish_Part = 4;
        gaze.wish_HowTimeAdd = 0.5f;
        gaze.wish_PartTime = 2;
        gaze.wish_HowPartTime = 2;

        gaze.wish_tishi1 = Make("tishi1", 0, 1, 9, active: false);
        gaze.wish_tishi2 = Make("tishi2", 0, 0.5f, 9, active: false);
        gaze.wish_tishi2.AddComponent<TextMesh>();
        // tishi2 carries both the TextMesh and this script, which is handed both hint objects and
        // the ShowCtrl area.
        var hints = gaze.wish_tishi2.AddComponent<tishi2Class>();
        hints.goTishi1 = gaze.wish_tishi1;
        hints.goTishi2 = gaze.wish_tishi2;
        hints.ShowCtrl = showCtrl;

        // The countdown stands nearest the cameras of the texts, at z 8. It starts inactive, so
        // its script wakes only once it is shown.
        gaze.wish_daojishi = Make("daojishi", 0, 0, 8, active: false);
        var countdown = gaze.wish_daojishi.AddComponent<CountdownTimer>();
        countdown.wish_Time = 3;
        countdown.wish_TextMesh = gaze.wish_daojishi.AddComponent<TextMesh>();
        countdown.wish_JR = Make("daojishiJR", 0, 0.5f, 8, active: false);
        countdown.wish_TC = Make("daojishiTC", 0, 0.5f, 8, active: false);
        countdown.wish_ChangeLight = changeLight;
        countdown.vrController = com;
    }

    static void Bench()
    {
        // Bench has no eye cameras. Star's two logo screens stand at y 2, to the left and right.
        var star = Make("Star").AddComponent<Star>();
        star.scrMedia_left = Screen("LogoLeft", -1.5f, 2).AddComponent<MediaPlayerCtrl>();
        star.scrMedia_right = Screen("LogoRight", 1.5f, 2).AddComponent<MediaPlayerCtrl>();

        var ui = Make("UIControl").AddComponent<UIControl>();
        ui.LeftCam = Make("LeftCam", -0.03f, 0, -10).AddComponent<Camera>();
        ui.rightCam = Make("rightCam", 0.03f, 0, -10).AddComponent<Camera>();
        // Only Cam carries the MainCamera tag, which Unity's Camera.main looks for. The engine
        // casts mouse clicks from Camera.main.
        ui.Cam = Make("Cam", 0, 0, -10, tag: "MainCamera").AddComponent<Camera>();
        ui.LeftCam.depth = ui.rightCam.depth = 2;
        ui.ovrCam = Make("ovrCam", 0, 0, -10);
        // TouchOrb starts disabled, so it turns nothing until it is enabled.
        ui.ovrCam.AddComponent<TouchOrb>().enabled = false;
        ui.objDriveRot = Make("objDriveRot");
        // UICan starts inactive. Of its children, objRC1 and objSC2 are active and objRC2 and
        // objSC1 are not, so only the first two show once UICan is switched on.
        ui.UICan = Make("UICan", active: false);
        ui.objRC1 = Make("objRC1", parent: ui.UICan);
        ui.objRC2 = Make("objRC2", parent: ui.UICan, active: false);
        ui.objSC1 = Make("objSC1", parent: ui.UICan, active: false);
        ui.objSC2 = Make("objSC2", parent: ui.UICan);

        var layout = Make("UVmuTest").AddComponent<UVmuTest>();
        // Zuoping and Youping are screens below the centre, at y −2, and Ping is an advert screen
        // at the centre.
        layout.goZuoping = Screen("Zuoping", -1.5f, -2);
        layout.goYouping = Screen("Youping", 1.5f, -2);
        layout.goPing = Advert("Ping", 0).gameObject;

        var block = Make("jindukuai", tag: "jindukuai");
        // The block is a 0.2 cube collider tagged jindukuai. The remote at (1, 0, −2) starts from
        // its own object and is handed the block's transform.
        block.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        block.AddComponent<jindutiao>();
        var remote = Make("Remote", 1, 0, -2).AddComponent<shexian>();
        remote.RemoteStartPoint = remote.gameObject;
        remote.progressBlock = block.transform;

        Make("shuxue").AddComponent<shuxue>().serviceStand = Make("serviceStand", 0, -1, 5);
        Make("textttes").AddComponent<textttes>();
        Make("DebugGreeter").AddComponent<DebugGreeter>();
    }
}
