/*
 * Runs a gaze-driven video control panel. On every physics tick it casts a ray from a selection
 * point along this object's forward axis and acts on the tag of the collider it hits. While a
 * button is gazed at, its own dwell timer grows and a radial fill runs from its delay to its
 * limit, and the action fires once the limit (plus wish_YCZX for some buttons) is passed; the
 * other buttons' timers and fills are reset so that only one can progress. Rewind and fast-forward
 * build a preview offset that is shown on the labels and progress bar, then applied with a single
 * SeekTo when the gaze moves to another target. wish_IsRewOrFF stops the normal progress refresh
 * during that preview, and wish_PlayState stops Play and Pause from firing twice in a row.
 */
using System;
using UnityEngine;

/// <summary>
/// Visual selection.
/// </summary>
public class VisualSelection : MonoBehaviour
{
    /// <summary>
    /// Video player used for volume, position, duration, seeking, pause and resume; every timed
    /// action ends up calling into it.
    /// </summary>
    public GarneLioMediaPlayerCtrl wish_MediaPlayerCtrl;
    public ChangeLight wish_ChangeLight;
    /// <summary>
    /// Origin of the gaze ray; the direction comes from this component's own transform, so the two
    /// may be different objects.
    /// </summary>
    public GameObject wish_SelectionPonit;


    /// <summary>
    /// Each control has a pair of sprites: the "Load" sprite is the radial fill whose fillAmount
    /// shows dwell progress, and the other is the icon tinted bright while gazed and dark
    /// otherwise.
    /// </summary>
    public UISprite wish_SeeLoad, wish_See;
    public UISprite wish_NoSeeLoad, wish_NoSee;
    public UISprite wish_CenterLoad, wish_Center;
    public UISprite wish_RewLoad, wish_Rew;
    public UISprite wish_PlayLoad, wish_Play;
    public UISprite wish_PauseLoad, wish_Pause;
    public UISprite wish_FFLoad, wish_FF;
    public UISprite wish_VolumePlusLoad, wish_VolumePlus;
    public UISprite wish_VolumeMinusLoad, wish_VolumeMinus;
    /// <summary>
    /// Volume bar sprite whose alpha fades in while a volume button is gazed at and fades out
    /// otherwise; the slider below mirrors wish_Volume in the range 0 to 1.
    /// </summary>
    public UISprite wish_VolumeBarUISprite;
    public UISlider wish_VolumeBarUISlider;
    /// <summary>
    /// Playback position as a fraction of the duration, written by Progress during normal play and
    /// by the rewind/fast-forward preview.
    /// </summary>
    public UISlider wish_ProgressBar;

    /// <summary>
    /// Seconds of continuous gaze on each button. Each is reset to 0 whenever another target is
    /// hit, so the dwell must be uninterrupted.
    /// </summary>
    private float wish_SeeTime;
    private float wish_NoSeeTime;
    private float wish_CenterTime;
    private float wish_RewTime;
    private float wish_PlayTime;
    private float wish_PauseTime;
    private float wish_FFTime;
    private float wish_VolumePlusTime;
    private float wish_VolumeMinusTime;

    /// <summary>
    /// Extra hold after the limit for Center, Play and Pause. The fill turns bright at the limit,
    /// and the action fires only after this many more seconds.
    /// </summary>
    public float wish_YCZX;//反盯死時間 
    /// <summary>
    /// For each button the fill starts after Delay seconds and reaches 1 at Limit seconds, so Limit
    /// must be greater than Delay, or the fill division breaks down.
    /// </summary>
    public float wish_SeeTimeDelay, wish_SeeTimeLimit;
    public float wish_NoSeeTimeDelay, wish_NoSeeTimeLimit;
    public float wish_CenterTimeDelay, wish_CenterTimeLimit;
    public float wish_RewTimeDelay, wish_RewTimeLimit;
    public float wish_PlayTimeDelay, wish_PlayTimeLimit;
    public float wish_PauseTimeDelay, wish_PauseTimeLimit;
    public float wish_FFTimeDelay, wish_FFTimeLimit;
    public float wish_VolumePlusTimeDelay, wish_VolumePlusTimeLimit;
    public float wish_VolumeMinusTimeDelay, wish_VolumeMinusTimeLimit;

    public int wish_Part;//影片時間切成幾段
    public float wish_HowTimeAdd;//幾秒加一次轉動速度或倒轉速度
    public float wish_PartTime;//幾秒轉動速度或倒轉速度變快
    /// <summary>
    /// wish_NowPart rises by one each time wish_PartTimer passes this many seconds, up to
    /// wish_Part, making each seek step larger the longer the gaze is held.
    /// </summary>
    public float wish_HowPartTime;//影片時間幾秒刷新一次轉動速度或倒轉速度

    /// <summary>
    /// Counts seconds since the last seek step; a step is taken and this is reset once it passes
    /// wish_HowTimeAdd.
    /// </summary>
    private float wish_ProgressTimer;
    private float wish_PartTimer;
    private int wish_NowPart;
    /// <summary>
    /// Accumulated preview offset in milliseconds, measured from the player's current position; it
    /// is set back to 0 when the preview is applied.
    /// </summary>
    private float wish_RewOrFFTime;
    private string wish_RewOrFFTimeText;
    /// <summary>
    /// Target in whole milliseconds that the next SeekTo will use; it holds the last valid preview
    /// position.
    /// </summary>
    private int wish_SeekToTime;
    /// <summary>
    /// Bright is full white, and the dark tints scale the sprite colour to 0.55 for icons and 0.7
    /// for fills.
    /// </summary>
    private Color wish_Bright;
    private Color wish_IconDark;
    private Color wish_LoadDark;

    /// <summary>
    /// Set to 1 right after Play or Pause fires and to 0 by almost every other gaze target. While
    /// it is 1, the Play and Pause branches do nothing, so the button, which now has the swapped
    /// tag, cannot fire again until the gaze has left it.
    /// </summary>
    private int wish_PlayState;

    public GameObject wish_Ctrl;
    public GameObject wish_ShowCtrl;

    /// <summary>
    /// Panel sprites faded together: alpha rises by 0.02 per tick on the ShowCtrl target and falls
    /// by 0.02 per tick elsewhere.
    /// </summary>
    public UISprite[] wish_CtrlUISprite;
    public GameObject wish_tishi1, wish_tishi2;

    public UILabel wish_NowTime, wish_EndTime;
    private float wish_Volume;
    /// <summary>
    /// True while a rewind or fast-forward preview is running; FixedUpdate then skips Progress so
    /// the preview time stays on screen.
    /// </summary>
    private bool wish_IsRewOrFF;

    public AlertUI wish_AlertUI;

    private bool wish_Exit;

    public GameObject wish_daojishi;
    public GameObject wish_Icon;

    /// <summary>
    /// Sets the colour constants, reads the player's current volume into the slider so that later
    /// 0.1 steps start from it, and starts the countdown object in state 1.
    /// </summary>
    private void Start()
    {
        wish_Bright = new Color(1, 1, 1);
        wish_IconDark = new Color(0.55f, 0.55f, 0.55f);
        wish_LoadDark = new Color(0.7f, 0.7f, 0.7f);

        wish_PlayState = 0;

        wish_Volume = wish_MediaPlayerCtrl.GetVolume();

        wish_VolumeBarUISlider.value = wish_Volume;
        wish_daojishi.SetActive(true);
        wish_daojishi.GetComponent<CountdownTimer>().StateDJS(1);
        // Seek steps start at the smallest size; every applied preview sets this back to 1.
        wish_NowPart = 1;
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so every dwell timer counts in
    /// fixed ticks rather than rendered frames.
    /// </summary>
    private void FixedUpdate()
    {
        VisualSelectionStart();
        // The normal position display is refreshed only when no preview is running, otherwise it
        // would overwrite the preview time each tick.
        if (wish_IsRewOrFF == false)
        {
            Progress();
        }
        // The A and S keys act on the alert UI directly: A calls its NullWifi and S sets its hide
        // flag.
        if (Input.GetKeyDown(KeyCode.A))
        {
            wish_AlertUI.NullWifi();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            wish_AlertUI.wish_IsHide = true;
        }

    }
    /// <summary>
    /// Starts the countdown object in state 2 and sets the light controller's bright flag, the same
    /// steps the NoSee and Pause actions take.
    /// </summary>
    void onCompletion()
    {
        wish_daojishi.SetActive(true);
        wish_daojishi.GetComponent<CountdownTimer>().StateDJS(2);
        wish_ChangeLight.wish_bright = true;
    }
    /// <summary>
    /// Dispatches on the hit tag. Apart from Rew and FF, every branch that cancels a preview seeks
    /// to wish_SeekToTime, so moving the gaze off those buttons applies the preview. Play and Pause
    /// do this only while wish_PlayState is not 1.
    /// </summary>
    void VisualSelectionStart()
    {
        // The ray reaches 30 world units; no hit at all takes the final else branch, which behaves
        // like looking away from the panel.
        Ray ray = new Ray(wish_SelectionPonit.transform.position, transform.forward);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 30))
        {
            // Looking at the ShowCtrl area clears every button timer, shows the panel and fades
            // its sprites in.
            if (hit.collider.tag.Equals("ShowCtrl"))
            {
                NullRay();
                wish_Icon.SetActive(true);
                wish_Ctrl.SetActive(true);
                wish_PlayState = 0;
                wish_AlertUI.RewOrFFHide();
                // Leaving a seek preview commits it: the player jumps to the last previewed
                // target, and the next preview starts again from the first step.
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }
                // Alpha grows by 0.02 per tick and snaps to 1 once it reaches 0.95, so a fully
                // hidden panel becomes opaque after about 48 ticks.
                for (int i = 0; i < wish_CtrlUISprite.Length; i++)
                {
                    if (wish_CtrlUISprite[i].color.a < 0.95f)
                    {
                        wish_CtrlUISprite[i].alpha = wish_CtrlUISprite[i].color.a + 0.02f;
                    }
                    else
                    {
                        wish_CtrlUISprite[i].alpha = 1;
                    }
                }
            }
            else if (hit.collider.tag.Equals("See"))
            {
                // The See target resets every other button and then runs its own dwell.
                VolumeBarHide();
                wish_PlayState = 0;
                wish_AlertUI.RewOrFFHide();
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }

                wish_NoSeeTime = 0;
                wish_NoSee.color = wish_IconDark;
                wish_NoSeeLoad.fillAmount = 0;

                wish_CenterTime = 0;
                // Only the RGB channels are darkened here and the current alpha is kept, so a
                // sprite that is fading keeps its fade level.
                wish_Center.color = new Color(0.55f, 0.55f, 0.55f, wish_Center.color.a);
                wish_CenterLoad.fillAmount = 0;

                wish_RewTime = 0;
                wish_Rew.color = new Color(0.55f, 0.55f, 0.55f, wish_Rew.color.a);
                wish_RewLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = new Color(0.55f, 0.55f, 0.55f, wish_Play.color.a);
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = new Color(0.55f, 0.55f, 0.55f, wish_Pause.color.a);
                wish_PauseLoad.fillAmount = 0;

                wish_FFTime = 0;
                wish_FF.color = new Color(0.55f, 0.55f, 0.55f, wish_FF.color.a);
                wish_FFLoad.fillAmount = 0;

                wish_VolumePlusTime = 0;
                wish_VolumePlus.color = new Color(0.55f, 0.55f, 0.55f, wish_VolumePlus.color.a);
                wish_VolumePlusLoad.fillAmount = 0;

                wish_VolumeMinusTime = 0;
                wish_VolumeMinus.color = new Color(0.55f, 0.55f, 0.55f, wish_VolumeMinus.color.a);
                wish_VolumeMinusLoad.fillAmount = 0;

                wish_See.color = wish_Bright;
                wish_SeeLoad.color = wish_LoadDark;
                // Dwell timer for See grows by one tick per call while the gaze stays on it.
                wish_SeeTime = wish_SeeTime + Time.deltaTime;
                if (wish_SeeTime > wish_SeeTimeDelay)
                {
                    // Worked example: delay 1 s, limit 3 s and 2 s of gaze give (2 - 1) / (3 - 1)
                    // = 0.5, a half-full ring.
                    wish_SeeLoad.fillAmount = (wish_SeeTime - wish_SeeTimeDelay) / (wish_SeeTimeLimit - wish_SeeTimeDelay);
                    // This is true once the gaze has been held 0.5 s beyond the limit; the first
                    // test is implied by the second.
                    if ((wish_SeeTime > wish_SeeTimeLimit) && (wish_SeeTime > wish_SeeTimeLimit + 0.5f))
                    {
                        wish_SeeLoad.fillAmount = 0;
                        wish_SeeLoad.color = wish_Bright;
                        wish_AlertUI.wish_IsNullWifiShow = false;
                        // GoNo shows the panel again, sets the pause button back to its pause
                        // state and resumes playback. wish_SeeTime is not reset here, so the
                        // condition stays true on later ticks while the gaze holds.
                        GoNo();
                    }
                }
            }
            else if (hit.collider.tag.Equals("NoSee"))
            {
                // NoSee resets every other button, including See, and then runs its own dwell.
                VolumeBarHide();
                wish_PlayState = 0;
                wish_AlertUI.RewOrFFHide();
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }

                wish_SeeTime = 0;
                wish_See.color = wish_IconDark;
                wish_SeeLoad.fillAmount = 0;

                wish_CenterTime = 0;
                wish_Center.color = wish_IconDark;
                wish_CenterLoad.fillAmount = 0;

                wish_RewTime = 0;
                wish_Rew.color = wish_IconDark;
                wish_RewLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = wish_IconDark;
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = wish_IconDark;
                wish_PauseLoad.fillAmount = 0;

                wish_FFTime = 0;
                wish_FF.color = wish_IconDark;
                wish_FFLoad.fillAmount = 0;

                wish_VolumePlusTime = 0;
                wish_VolumePlus.color = wish_IconDark;
                wish_VolumePlusLoad.fillAmount = 0;

                wish_VolumeMinusTime = 0;
                wish_VolumeMinus.color = wish_IconDark;
                wish_VolumeMinusLoad.fillAmount = 0;

                wish_NoSee.color = wish_Bright;
                wish_NoSeeLoad.color = wish_LoadDark;
                wish_NoSeeTime = wish_NoSeeTime + Time.deltaTime;
                if (wish_NoSeeTime > wish_NoSeeTimeDelay)
                {
                    wish_NoSeeLoad.fillAmount = (wish_NoSeeTime - wish_NoSeeTimeDelay) / (wish_NoSeeTimeLimit - wish_NoSeeTimeDelay);
                    // As with See, this fires 0.5 s after the limit.
                    if ((wish_NoSeeTime > wish_NoSeeTimeLimit) && (wish_NoSeeTime > wish_NoSeeTimeLimit + 0.5f))
                    {
                        wish_NoSeeLoad.fillAmount = 0;
                        wish_NoSeeLoad.color = wish_Bright;
                        wish_daojishi.SetActive(true);
                        // Starts the countdown in state 2, as onCompletion does.
                        wish_daojishi.GetComponent<CountdownTimer>().StateDJS(2);
                        // Turning off the hit BoxCollider means the ray no longer hits this
                        // target, so the action cannot fire again while the gaze stays on it.
                        hit.collider.GetComponent<BoxCollider>().enabled = false;
                        wish_AlertUI.wish_IsNullWifiShow = false;
                    }
                }

            }
            else if (hit.collider.tag.Equals("Center"))
            {
                // Center does not reset See or NoSee, only the transport and volume buttons.
                VolumeBarHide();
                wish_PlayState = 0;
                wish_AlertUI.RewOrFFHide();
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }

                wish_RewTime = 0;
                wish_Rew.color = wish_IconDark;
                wish_RewLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = wish_IconDark;
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = wish_IconDark;
                wish_PauseLoad.fillAmount = 0;

                wish_FFTime = 0;
                wish_FF.color = wish_IconDark;
                wish_FFLoad.fillAmount = 0;

                wish_VolumePlusTime = 0;
                wish_VolumePlus.color = wish_IconDark;
                wish_VolumePlusLoad.fillAmount = 0;

                wish_VolumeMinusTime = 0;
                wish_VolumeMinus.color = wish_IconDark;
                wish_VolumeMinusLoad.fillAmount = 0;

                wish_Center.color = wish_Bright;
                wish_CenterLoad.color = wish_LoadDark;
                wish_CenterTime = wish_CenterTime + Time.deltaTime;
                if (wish_CenterTime > wish_CenterTimeDelay)
                {

                    // Same fill formula as See; the fill can go beyond 1 between the limit and the
                    // extra wish_YCZX hold.
                    wish_CenterLoad.fillAmount = (wish_CenterTime - wish_CenterTimeDelay) / (wish_CenterTimeLimit - wish_CenterTimeDelay);
                    if ((wish_CenterTime > wish_CenterTimeLimit))//影片倒數開始
                    {
                        wish_CenterLoad.color = wish_Bright;
                        // Fires only after the limit plus wish_YCZX, then hides both panel
                        // objects, so later rays no longer hit the panel colliders.
                        if ((wish_CenterTime > wish_CenterTimeLimit + wish_YCZX))//影片開始播放
                        {
                            wish_CenterLoad.fillAmount = 0;
                            Center();
                            // Static flag on OpenDiveSensor, set together with the hint objects
                            // that Center() turns on.
                            OpenDiveSensor.StartPerspectiveReduction = true;
                            wish_ShowCtrl.SetActive(false);
                            wish_Ctrl.SetActive(false);
                        }
                    }
                }
            }
            else if (hit.collider.tag.Equals("Rew"))//倒轉
            {
                // Rew resets the other buttons but leaves an active preview running, because it is
                // the branch that builds the preview.
                VolumeBarHide();
                wish_PlayState = 0;
                wish_CenterTime = 0;
                wish_Center.color = wish_IconDark;
                wish_CenterLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = wish_IconDark;
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = wish_IconDark;
                wish_PauseLoad.fillAmount = 0;

                wish_FFTime = 0;
                wish_FF.color = wish_IconDark;
                wish_FFLoad.fillAmount = 0;

                wish_VolumePlusTime = 0;
                wish_VolumePlus.color = wish_IconDark;
                wish_VolumePlusLoad.fillAmount = 0;

                wish_VolumeMinusTime = 0;
                wish_VolumeMinus.color = wish_IconDark;
                wish_VolumeMinusLoad.fillAmount = 0;

                // Only the icon is brightened here; the fill colour is handled by the 1.5x and 2x
                // limit checks below.
                wish_Rew.color = wish_Bright;
                wish_RewTime = wish_RewTime + Time.deltaTime;
                if (wish_RewTime > wish_RewTimeDelay)
                {

                    wish_RewLoad.fillAmount = (wish_RewTime - wish_RewTimeDelay) / (wish_RewTimeLimit - wish_RewTimeDelay);
                    if (wish_RewTime > wish_RewTimeLimit)
                    {
                        // Shows the seek alert in state 4 on every tick past the limit.
                        wish_AlertUI.RewOrFFShow();
                        wish_AlertUI.AlertUIState(4);
                        // Once past twice the limit, the timer is pulled back to the limit, so the
                        // bright/dark fill colour cycles every limit seconds while the gaze holds.
                        // Example: limit 2 s turns the fill dark at 3 s, bright at 4 s, then back
                        // to 2 s.
                        if (wish_RewTime > wish_RewTimeLimit * 2)
                        {
                            wish_RewLoad.color = wish_Bright;
                            wish_RewTime = wish_RewTimeLimit;

                        }
                        else if (wish_RewTime > (wish_RewTimeLimit * 1.5f))
                        {
                            wish_RewLoad.color = wish_LoadDark;
                        }

                        wish_IsRewOrFF = true;

                        // Both timers run only while the gaze stays past the limit, so the step
                        // speed depends on how long the button has been held.
                        wish_ProgressTimer = wish_ProgressTimer + Time.deltaTime;
                        wish_PartTimer = wish_PartTimer + Time.deltaTime;
                        // Example: wish_HowPartTime 2 and wish_Part 4 raise the multiplier from 1
                        // to 2, 3 and 4 after about 2, 4 and 6 s of holding.
                        if ((wish_PartTimer > wish_HowPartTime) && (wish_NowPart < wish_Part))
                        {
                            wish_NowPart = wish_NowPart + 1;
                            wish_PartTimer = 0;
                        }
                        if (wish_ProgressTimer > wish_HowTimeAdd)
                        {
                            // The offset grows by wish_PartTime seconds times the multiplier,
                            // converted to ms; with wish_PartTime 5 and wish_NowPart 3 each step
                            // adds 15000 ms.
                            wish_RewOrFFTime = wish_RewOrFFTime + wish_PartTime * wish_NowPart * 1000;
                            // If going back would pass the start, the preview is clamped to 0 ms,
                            // while the offset keeps growing.
                            if ((wish_MediaPlayerCtrl.GetSeekPosition() - wish_RewOrFFTime) <= 0)
                            {
                                wish_RewOrFFTimeText = TimeChange(0);
                                wish_ProgressBar.value = 0;
                                wish_SeekToTime = 0;
                                wish_NowTime.text = wish_RewOrFFTimeText;
                                wish_ProgressTimer = 0;
                            }
                            else
                            {
                                // Player position minus the offset gives the preview in ms, which
                                // feeds the label, the progress fraction and the seek target.
                                wish_RewOrFFTimeText = TimeChange(wish_MediaPlayerCtrl.GetSeekPosition() - wish_RewOrFFTime);
                                wish_ProgressBar.value = ((wish_MediaPlayerCtrl.GetSeekPosition() - wish_RewOrFFTime) / wish_MediaPlayerCtrl.GetDuration());
                                // Formatting with "f0" rounds the float to a whole number before
                                // it is parsed, so the target is the nearest whole millisecond.
                                wish_SeekToTime = Int32.Parse((wish_MediaPlayerCtrl.GetSeekPosition() - wish_RewOrFFTime).ToString("f0"));
                                wish_NowTime.text = wish_RewOrFFTimeText;
                                wish_ProgressTimer = 0;
                            }
                        }
                    }
                }
            }
            else if (hit.collider.tag.Equals("Play"))//播放
            {
                // While wish_PlayState is 1 the whole branch is skipped, including the timer
                // resets, until the gaze has hit another target.
                if (wish_PlayState != 1)
                {
                    VolumeBarHide();
                    wish_AlertUI.RewOrFFHide();
                    if (wish_IsRewOrFF == true)
                    {
                        wish_IsRewOrFF = false;
                        wish_RewOrFFTime = 0;
                        wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                        wish_PartTimer = 0;
                        wish_NowPart = 1;
                    }

                    wish_CenterTime = 0;
                    wish_Center.color = wish_IconDark;
                    wish_CenterLoad.fillAmount = 0;

                    wish_RewTime = 0;
                    wish_Rew.color = wish_IconDark;
                    wish_RewLoad.fillAmount = 0;

                    wish_PauseTime = 0;
                    wish_Pause.color = wish_IconDark;
                    wish_PauseLoad.fillAmount = 0;

                    wish_FFTime = 0;
                    wish_FF.color = wish_IconDark;
                    wish_FFLoad.fillAmount = 0;

                    wish_VolumePlusTime = 0;
                    wish_VolumePlus.color = wish_IconDark;
                    wish_VolumePlusLoad.fillAmount = 0;

                    wish_VolumeMinusTime = 0;
                    wish_VolumeMinus.color = wish_IconDark;
                    wish_VolumeMinusLoad.fillAmount = 0;

                    wish_Play.color = wish_Bright;
                    wish_PlayLoad.color = wish_LoadDark;
                    wish_PlayTime = wish_PlayTime + Time.deltaTime;
                    if (wish_PlayTime > wish_PlayTimeDelay)
                    {

                        wish_PlayLoad.fillAmount = (wish_PlayTime - wish_PlayTimeDelay) / (wish_PlayTimeLimit - wish_PlayTimeDelay);
                        if (wish_PlayTime > wish_PlayTimeLimit)
                        {
                            wish_PlayLoad.color = wish_Bright;
                            if (wish_PlayTime > wish_PlayTimeLimit + wish_YCZX)
                            {
                                wish_PlayLoad.fillAmount = 0;
                                // The sprite name decides whether to swap. Only then do the sprite
                                // and tag switch to the paused-button form and wish_PlayState
                                // latch, while resume and the light change run in either case.
                                if (wish_Play.spriteName.Equals("播放"))
                                {
                                    wish_Play.spriteName = "暂停";
                                    wish_Play.tag = "Pause";
                                    wish_PlayState = 1;
                                }
                                wish_MediaPlayerCtrl.Resume();
                                // Sets the light controller's dark flag, the reverse of the bright
                                // flag set by Pause.
                                wish_ChangeLight.wish_dark = true;
                            }
                        }
                    }
                }
            }
            else if (hit.collider.tag.Equals("Pause"))//暂停
            {
                // Mirror of the Play branch: skipped while wish_PlayState is 1.
                if (wish_PlayState != 1)
                {
                    VolumeBarHide();
                    wish_AlertUI.RewOrFFHide();
                    if (wish_IsRewOrFF == true)
                    {
                        wish_IsRewOrFF = false;
                        wish_RewOrFFTime = 0;
                        wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                        wish_PartTimer = 0;
                        wish_NowPart = 1;
                    }
                    wish_CenterTime = 0;
                    wish_Center.color = wish_IconDark;
                    wish_CenterLoad.fillAmount = 0;

                    wish_RewTime = 0;
                    wish_Rew.color = wish_IconDark;
                    wish_RewLoad.fillAmount = 0;

                    wish_PlayTime = 0;
                    wish_Play.color = wish_IconDark;
                    wish_PlayLoad.fillAmount = 0;

                    wish_FFTime = 0;
                    wish_FF.color = wish_IconDark;
                    wish_FFLoad.fillAmount = 0;

                    wish_VolumePlusTime = 0;
                    wish_VolumePlus.color = wish_IconDark;
                    wish_VolumePlusLoad.fillAmount = 0;

                    wish_VolumeMinusTime = 0;
                    wish_VolumeMinus.color = wish_IconDark;
                    wish_VolumeMinusLoad.fillAmount = 0;

                    wish_Pause.color = wish_Bright;
                    wish_PauseLoad.color = wish_LoadDark;
                    wish_PauseTime = wish_PauseTime + Time.deltaTime;
                    if (wish_PauseTime > wish_PauseTimeDelay)
                    {
                        wish_PauseLoad.fillAmount = (wish_PauseTime - wish_PauseTimeDelay) / (wish_PauseTimeLimit - wish_PauseTimeDelay);
                        if (wish_PauseTime > wish_PauseTimeLimit)
                        {
                            wish_PauseLoad.color = wish_Bright;
                            if (wish_PauseTime > wish_PauseTimeLimit + wish_YCZX)
                            {
                                wish_PauseLoad.fillAmount = 0;
                                // Swaps the sprite name and tag to the play form and latches
                                // wish_PlayState, so the same collider, now tagged Play, does not
                                // resume at once.
                                if (wish_Pause.spriteName.Equals("暂停"))
                                {
                                    wish_Pause.spriteName = "播放";
                                    wish_Pause.tag = "Play";
                                    wish_PlayState = 1;
                                }
                                wish_MediaPlayerCtrl.Pause();
                                wish_ChangeLight.wish_bright = true;
                            }
                        }
                    }
                }
            }
            else if (hit.collider.tag.Equals("FF"))//快轉
            {
                // FF mirrors Rew: it resets the other buttons and builds a forward preview with
                // the same timers and multiplier.
                VolumeBarHide();
                wish_PlayState = 0;
                wish_CenterTime = 0;
                wish_Center.color = wish_IconDark;
                wish_CenterLoad.fillAmount = 0;

                wish_RewTime = 0;
                wish_Rew.color = wish_IconDark;
                wish_RewLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = wish_IconDark;
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = wish_IconDark;
                wish_PauseLoad.fillAmount = 0;

                wish_VolumePlusTime = 0;
                wish_VolumePlus.color = wish_IconDark;
                wish_VolumePlusLoad.fillAmount = 0;

                wish_VolumeMinusTime = 0;
                wish_VolumeMinus.color = wish_IconDark;
                wish_VolumeMinusLoad.fillAmount = 0;

                wish_FF.color = wish_Bright;
                wish_FFTime = wish_FFTime + Time.deltaTime;
                if (wish_FFTime > wish_FFTimeDelay)
                {

                    wish_FFLoad.fillAmount = (wish_FFTime - wish_FFTimeDelay) / (wish_FFTimeLimit - wish_FFTimeDelay);
                    if (wish_FFTime > wish_FFTimeLimit)
                    {
                        wish_AlertUI.RewOrFFShow();
                        wish_AlertUI.AlertUIState(4);
                        if (wish_FFTime > wish_FFTimeLimit * 2)
                        {
                            wish_FFLoad.color = wish_Bright;
                            wish_FFTime = wish_FFTimeLimit;
                        }
                        else if (wish_FFTime > (wish_FFTimeLimit * 1.5f))
                        {

                            wish_FFLoad.color = wish_LoadDark;

                        }

                        // Marks the preview active so that any other target will apply it.
                        wish_IsRewOrFF = true;


                        wish_ProgressTimer = wish_ProgressTimer + Time.deltaTime;
                        wish_PartTimer = wish_PartTimer + Time.deltaTime;
                        if ((wish_PartTimer > wish_HowPartTime) && (wish_NowPart < wish_Part))
                        {
                            wish_NowPart = wish_NowPart + 1;
                            wish_PartTimer = 0;
                        }
                        if (wish_ProgressTimer > wish_HowTimeAdd)
                        {
                            wish_RewOrFFTime = wish_RewOrFFTime + wish_PartTime * wish_NowPart * 1000;
                            // A preview at or beyond the end only restarts the step timer;
                            // wish_SeekToTime and the labels keep the last in-range value, so the
                            // applied seek never reaches the duration.
                            if ((wish_MediaPlayerCtrl.GetSeekPosition() + wish_RewOrFFTime) >= wish_MediaPlayerCtrl.GetDuration())
                            {
                                wish_ProgressTimer = 0;
                            }
                            else
                            {
                                // Preview in ms is the player position plus the offset.
                                wish_RewOrFFTimeText = TimeChange(wish_MediaPlayerCtrl.GetSeekPosition() + wish_RewOrFFTime);
                                wish_ProgressBar.value = ((wish_MediaPlayerCtrl.GetSeekPosition() + wish_RewOrFFTime) / wish_MediaPlayerCtrl.GetDuration());
                                wish_SeekToTime = Int32.Parse((wish_MediaPlayerCtrl.GetSeekPosition() + wish_RewOrFFTime).ToString("f0"));
                                wish_NowTime.text = wish_RewOrFFTimeText;
                                wish_ProgressTimer = 0;
                            }
                        }
                    }
                }
            }
            else if (hit.collider.tag.Equals("Volume+"))//音量+
            {
                // While a volume button is gazed at, the volume bar fades in by 0.02 alpha per
                // tick.
                VolumeBarShow();
                wish_AlertUI.RewOrFFHide();
                wish_PlayState = 0;
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }
                wish_CenterTime = 0;
                wish_Center.color = wish_IconDark;
                wish_CenterLoad.fillAmount = 0;

                wish_RewTime = 0;
                wish_Rew.color = wish_IconDark;
                wish_RewLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = wish_IconDark;
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = wish_IconDark;
                wish_PauseLoad.fillAmount = 0;

                wish_FFTime = 0;
                wish_FF.color = wish_IconDark;
                wish_FFLoad.fillAmount = 0;

                wish_VolumeMinusTime = 0;
                wish_VolumeMinus.color = wish_IconDark;
                wish_VolumeMinusLoad.fillAmount = 0;

                wish_VolumePlus.color = wish_Bright;
                wish_VolumePlusTime = wish_VolumePlusTime + Time.deltaTime;
                if (wish_VolumePlusTime > wish_VolumePlusTimeDelay)
                {

                    wish_VolumePlusLoad.fillAmount = (wish_VolumePlusTime - wish_VolumePlusTimeDelay) / (wish_VolumePlusTimeLimit - wish_VolumePlusTimeDelay);
                    if (wish_VolumePlusTime > wish_VolumePlusTimeLimit)
                    {
                        // Volume changes only on the 2x-limit tick, and the timer is then pulled
                        // back to the limit, so holding the gaze steps the volume again every
                        // limit seconds.
                        if (wish_VolumePlusTime > wish_VolumePlusTimeLimit * 2)
                        {
                            wish_VolumePlusLoad.color = wish_Bright;
                            wish_VolumePlusTime = wish_VolumePlusTimeLimit;


                            if (wish_Volume < 1)
                            {
                                // Steps of 0.1 are capped at 1; from 0.95 one step gives 1.
                                wish_Volume = Mathf.Min(wish_Volume + 0.1f, 1);
                            }
                            // The player and slider are set together so the slider always shows
                            // wish_Volume.
                            wish_MediaPlayerCtrl.SetVolume(wish_Volume);
                            wish_VolumeBarUISlider.value = wish_Volume;

                        }
                        else if (wish_VolumePlusTime > (wish_VolumePlusTimeLimit * 1.5f))
                        {
                            wish_VolumePlusLoad.color = wish_LoadDark;
                        }
                    }
                }
            }
            else if (hit.collider.tag.Equals("Volume-"))//音量-
            {

                // Mirror of Volume+, stepping down instead of up.
                VolumeBarShow();
                wish_AlertUI.RewOrFFHide();
                wish_PlayState = 0;
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }
                wish_CenterTime = 0;
                wish_Center.color = wish_IconDark;
                wish_CenterLoad.fillAmount = 0;

                wish_RewTime = 0;
                wish_Rew.color = wish_IconDark;
                wish_RewLoad.fillAmount = 0;

                wish_PlayTime = 0;
                wish_Play.color = wish_IconDark;
                wish_PlayLoad.fillAmount = 0;

                wish_PauseTime = 0;
                wish_Pause.color = wish_IconDark;
                wish_PauseLoad.fillAmount = 0;

                wish_FFTime = 0;
                wish_FF.color = wish_IconDark;
                wish_FFLoad.fillAmount = 0;

                wish_VolumePlusTime = 0;
                wish_VolumePlus.color = wish_IconDark;
                wish_VolumePlusLoad.fillAmount = 0;

                wish_VolumeMinus.color = wish_Bright;
                wish_VolumeMinusTime = wish_VolumeMinusTime + Time.deltaTime;
                if (wish_VolumeMinusTime > wish_VolumeMinusTimeDelay)
                {

                    wish_VolumeMinusLoad.fillAmount = (wish_VolumeMinusTime - wish_VolumeMinusTimeDelay) / (wish_VolumeMinusTimeLimit - wish_VolumeMinusTimeDelay);
                    if (wish_VolumeMinusTime > wish_VolumeMinusTimeLimit)
                    {
                        if (wish_VolumeMinusTime > wish_VolumeMinusTimeLimit * 2)
                        {
                            wish_VolumeMinusLoad.color = wish_Bright;
                            wish_VolumeMinusTime = wish_VolumeMinusTimeLimit;

                            if (wish_Volume > 0)
                            {
                                // Steps of 0.1 are floored at 0; from 0.05 one step gives 0.
                                wish_Volume = Mathf.Max(wish_Volume - 0.1f, 0);
                            }
                            wish_MediaPlayerCtrl.SetVolume(wish_Volume);
                            wish_VolumeBarUISlider.value = wish_Volume;

                        }
                        else if (wish_VolumeMinusTime > (wish_VolumeMinusTimeLimit * 1.5f))
                        {

                            wish_VolumeMinusLoad.color = wish_LoadDark;
                        }
                    }
                }

            }
            else if (hit.collider.tag.Equals("Ban"))
            {
                // The Ban target shows wish_Icon, clears all timers, applies any preview and fades
                // the panel out.
                VolumeBarHide();
                wish_Icon.SetActive(true);
                wish_AlertUI.RewOrFFHide();
                NullRay();
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }

                // Alpha falls by 0.02 per tick. When any sprite reaches 0.2 or less it is set to 0
                // and the whole panel object is turned off, even if other sprites are still
                // visible.
                for (int i = 0; i < wish_CtrlUISprite.Length; i++)
                {
                    if (wish_CtrlUISprite[i].color.a > 0.2f)
                    {
                        wish_CtrlUISprite[i].color = new Color(wish_CtrlUISprite[i].color.r, wish_CtrlUISprite[i].color.g, wish_CtrlUISprite[i].color.b, wish_CtrlUISprite[i].color.a - 0.02f);
                    }
                    else
                    {
                        wish_CtrlUISprite[i].color = new Color(wish_CtrlUISprite[i].color.r, wish_CtrlUISprite[i].color.g, wish_CtrlUISprite[i].color.b, 0);
                        wish_Ctrl.SetActive(false);
                    }
                }
            }
            else
            {

                // Any other tagged collider counts as looking away: wish_Icon is hidden, timers
                // are cleared and the panel fades out.
                VolumeBarHide();
                wish_Icon.SetActive(false);
                wish_AlertUI.RewOrFFHide();
                NullRay();
                if (wish_IsRewOrFF == true)
                {
                    wish_IsRewOrFF = false;
                    wish_RewOrFFTime = 0;
                    wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                    wish_PartTimer = 0;
                    wish_NowPart = 1;
                }

                for (int i = 0; i < wish_CtrlUISprite.Length; i++)
                {
                    if (wish_CtrlUISprite[i].color.a > 0.2f)
                    {
                        wish_CtrlUISprite[i].color = new Color(wish_CtrlUISprite[i].color.r, wish_CtrlUISprite[i].color.g, wish_CtrlUISprite[i].color.b, wish_CtrlUISprite[i].color.a - 0.02f);
                    }
                    else
                    {
                        wish_CtrlUISprite[i].color = new Color(wish_CtrlUISprite[i].color.r, wish_CtrlUISprite[i].color.g, wish_CtrlUISprite[i].color.b, 0);
                        wish_Ctrl.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Nothing hit within 30 units: same as the untagged case, except that the alpha is set
            // through the sprite's alpha property.
            VolumeBarHide();
            wish_Icon.SetActive(false);
            wish_AlertUI.RewOrFFHide();
            if (wish_IsRewOrFF == true)
            {
                wish_IsRewOrFF = false;
                wish_RewOrFFTime = 0;
                wish_MediaPlayerCtrl.SeekTo(wish_SeekToTime);
                wish_PartTimer = 0;
                wish_NowPart = 1;
            }
            NullRay();
            for (int i = 0; i < wish_CtrlUISprite.Length; i++)
            {
                if (wish_CtrlUISprite[i].color.a > 0.2f)
                {
                    wish_CtrlUISprite[i].alpha = wish_CtrlUISprite[i].color.a - 0.02f;
                }
                else
                {
                    wish_CtrlUISprite[i].alpha = 0;
                    wish_Ctrl.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Adds 0.02 alpha per call and snaps to 1 once alpha reaches 0.8, so the bar ends fully
    /// opaque. Volume+ and Volume- call it on every tick.
    /// </summary>
    void VolumeBarShow()
    {

        if (wish_VolumeBarUISprite.color.a < 0.8)
        {
            wish_VolumeBarUISprite.alpha = wish_VolumeBarUISprite.color.a + 0.02f;
        }
        else
        {
            wish_VolumeBarUISprite.alpha = 1;
        }
    }

    /// <summary>
    /// Removes 0.02 alpha per call and snaps to 0 at 0.2 or below; most branches call it, some
    /// twice through NullRay, which speeds the fade.
    /// </summary>
    void VolumeBarHide()
    {
        if (wish_VolumeBarUISprite.color.a > 0.2)
        {
            wish_VolumeBarUISprite.alpha = wish_VolumeBarUISprite.color.a - 0.02f;
        }
        else
        {
            wish_VolumeBarUISprite.alpha = 0;
        }
    }

    /// <summary>
    /// Clears every button's dwell timer and fill, darkens every icon and clears wish_PlayState,
    /// which releases the Play/Pause latch.
    /// </summary>
    void NullRay()
    {
        VolumeBarHide();
        wish_PlayState = 0;
        wish_SeeTime = 0;
        wish_See.color = wish_IconDark;
        wish_SeeLoad.fillAmount = 0;

        wish_NoSeeTime = 0;
        wish_NoSee.color = wish_IconDark;
        wish_NoSeeLoad.fillAmount = 0;

        wish_CenterTime = 0;
        wish_Center.color = new Color(0.55f, 0.55f, 0.55f, wish_Center.color.a);
        wish_CenterLoad.fillAmount = 0;

        wish_RewTime = 0;
        wish_Rew.color = new Color(0.55f, 0.55f, 0.55f, wish_Rew.color.a);
        wish_RewLoad.fillAmount = 0;

        wish_PlayTime = 0;
        wish_Play.color = new Color(0.55f, 0.55f, 0.55f, wish_Play.color.a);
        wish_PlayLoad.fillAmount = 0;

        wish_PauseTime = 0;
        wish_Pause.color = new Color(0.55f, 0.55f, 0.55f, wish_Pause.color.a);
        wish_PauseLoad.fillAmount = 0;

        wish_FFTime = 0;
        wish_FF.color = new Color(0.55f, 0.55f, 0.55f, wish_FF.color.a);
        wish_FFLoad.fillAmount = 0;

        wish_VolumePlusTime = 0;
        wish_VolumePlus.color = new Color(0.55f, 0.55f, 0.55f, wish_VolumePlus.color.a);
        wish_VolumePlusLoad.fillAmount = 0;

        wish_VolumeMinusTime = 0;
        wish_VolumeMinus.color = new Color(0.55f, 0.55f, 0.55f, wish_VolumeMinus.color.a);
        wish_VolumeMinusLoad.fillAmount = 0;
    }

    /// <summary>
    /// Turns on both hint objects and sets the static cut flag on tishi2Class.
    /// </summary>
    void Center()
    {
        wish_tishi1.SetActive(true);
        wish_tishi2.SetActive(true);
        tishi2Class.bCutBegin = true;
    }

    /// <summary>
    /// Writes the player's position and duration to the labels and the progress bar.
    /// </summary>
    void Progress()
    {
        wish_NowTime.text = TimeChange(wish_MediaPlayerCtrl.GetSeekPosition());//取得秒數
        wish_EndTime.text = TimeChange(wish_MediaPlayerCtrl.GetDuration());
        // The cast makes this a float division, so the bar gets a fraction between 0 and 1 rather
        // than an integer quotient.
        wish_ProgressBar.value = (float)wish_MediaPlayerCtrl.GetSeekPosition() / wish_MediaPlayerCtrl.GetDuration();
    }

    /// <summary>
    /// Takes a time in milliseconds and returns "MM:SS". Hours are folded back into the minute
    /// count, so 3725000 ms gives ss 3725, then mm 62 and ss 5, then hh 1 and mm 2, and "62:05".
    /// </summary>
    string TimeChange(float msec)
    {
        string sec = string.Empty;
        string min = string.Empty;
        float hh = 0, mm = 0, ss = 0; // ss(秒) mm(分) hh(時)

        // Fractional seconds are kept here and dropped by Mathf.Floor when the text is built.
        ss = (msec / 1000);
        if (ss >= 60)
        {
            mm = Mathf.Floor(ss / 60);
            ss = ss % 60;
        }

        // The hour split is undone in the next step (hh * 60 + mm), so times of an hour or more
        // show more than 59 minutes.
        if (mm >= 60)
        {
            hh = Mathf.Floor(mm / 60);
            mm = mm % 60;
        }
        min = (hh * 60 + mm).ToString("f0");
        sec = Mathf.Floor(ss).ToString("f0");
        // Single digits get a leading zero, so 65000 ms gives "01:05"; minutes of 100 or more stay
        // three digits.
        if (min.Length == 1) { min = "0" + min; }
        if (sec.Length == 1) { sec = "0" + sec; }
        return min + ":" + sec;
    }

    /// <summary>
    /// Hides both panel objects, sets the pause button to its play form with the Play tag, latches
    /// wish_PlayState and pauses the player.
    /// </summary>
    public void NullWifi()
    {
        wish_ShowCtrl.SetActive(false);
        wish_Ctrl.SetActive(false);
        wish_Pause.spriteName = "播放";
        wish_Pause.tag = "Play";
        wish_PlayState = 1;
        wish_PauseLoad.color = wish_LoadDark;
        wish_MediaPlayerCtrl.Pause();
    }

    /// <summary>
    /// Reverse of NullWifi: shows the panel, sets the pause button back to its Pause tag, latches
    /// wish_PlayState and resumes the player. See calls it after its dwell.
    /// </summary>
    public void GoNo()
    {
        wish_ShowCtrl.SetActive(true);
        wish_Ctrl.SetActive(true);
        wish_Pause.spriteName = "暂停";
        wish_Pause.tag = "Pause";
        wish_PlayState = 1;
        wish_PauseLoad.color = wish_LoadDark;
        wish_MediaPlayerCtrl.Resume();


    }

    void Exit()
    {
    }
}
