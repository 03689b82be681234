/*
 * Loads and plays a video through one media player object and exchanges calls with the Android
 * host activity. Start schedules two delayed calls to the activity, onGetModel after 1.5 seconds
 * and onReday after 2 seconds. setModel stores the play mode. Play only stores a URL, and Update
 * picks it up on the next frame, so loading and playing happen inside Update. In mode "20",
 * loading is followed by waitAndPlayFile, which passes the mode to both camera controllers and
 * starts playback from the start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

public class  GarneLioPanoramicVideoPlay : MonoBehaviour {
	/// <summary>
	/// Every load, volume change, play, pause, seek, status read and stop in this class goes
	/// through this single player.
	/// </summary>
	public GarneLioMediaPlayerCtrl scrMedia_right;
  public string FileTextPath;
  [HideInInspector]
  public string sPlayMode;
  [HideInInspector]
  public string isSelectMovie;
  [HideInInspector]
  public string mPlayPath = string.Empty;
  [HideInInspector]
  public bool bReadFile;

	float sizeX=1;
	float sizeY=1;
  /// <summary>
  /// One-slot hand-off: a non-empty value means a URL is waiting, and Update empties it again after
  /// copying it to mPlayPath.
  /// </summary>
  string fPlayUrl=string.Empty;
  string sLoadingMovie;
  bool bPlayIsOver;
  CameraSeeControlLeft CameraControlL;
  CameraSeeControlRight CameraControlR;
	private System.Timers.Timer globalTimer;
	private GameObject ObjCmL;       
	private GameObject ObjCmR;
	/// <summary>
	/// Set to Time.time on each frame with a touch; ShowButton stays true until more than 5 seconds
	/// pass without one.
	/// </summary>
	private float lastTime;
	private bool ShowButton = false;
	public GameObject zhezhaowu;

	private string sFNetWorkState;

	void Start () {
   
    Debug.LogError("0");
		sPlayMode="0";
		sLoadingMovie="0";
		bReadFile=false;
		bPlayIsOver=false;
		ShowButton=false;
    Debug.LogError("1");
    // Each coroutine reaches its WaitForSeconds before using m_activity, so the assignment further
    // down is done before either call fires.
    StartCoroutine (waitAndGetModel (1.5f));
		StartCoroutine (waitAndPlayFile1 (2f));
    Debug.LogError("2");
    ObjCmL = GameObject.Find("CameraLeft");
    ObjCmR = GameObject.Find("CameraRight");
    Debug.LogError("3");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    Debug.LogError("4");
	}


  void Play(string playUrl){
    Debug.LogError ("1fPlayUrl:" + fPlayUrl);
    fPlayUrl = playUrl;
    Debug.LogError ("2fPlayUrl:" + fPlayUrl);
  }

  IEnumerator waitAndPlayFile1( float waitTime )
  {
    yield return new WaitForSeconds (waitTime);
    Debug.LogError ("waitAndPlayFile1:onReday" );
    m_activity.Call("onReday"); 
  }

  /// <summary>
  /// Only the value "1" asks the activity for play data; any other value is just stored.
  /// </summary>
  void NetWorkChange(string sNetWorkState)
  {
    Debug.LogError ("NetWorkChange:" + sNetWorkState);
    sFNetWorkState=sNetWorkState;
    if(sFNetWorkState=="1"){
      m_activity.Call("getPalyData");
    }
  }

  /// <summary>
  /// The movie always loads muted. Only mode "20" schedules playback; other modes load without
  /// starting here.
  /// </summary>
  void PlayMovieFun(string moviePath,float waitT)
	{
    if(sPlayMode!="0"){
      
    }

    Debug.LogError ("PlayMovieFun:moviePath" );
		scrMedia_right.Load(moviePath);
    Debug.LogError ("PlayMovieFun:Load" );
    scrMedia_right.SetVolume (0.0f);
    Debug.LogError ("PlayMovieFun:SetVolume" );
    if (sPlayMode == "20") {
      StartCoroutine (waitAndPlayFile (waitT));
    }
	}

  void PlayPanoramicFun(string moviePath,float fSeekPostion)
  {
  }

  static float fWaitTime=5f;
  void PlayMovieTimer(double intervalTime)
  {
    // A zero or negative interval leaves the timer settings unchanged.
    if (intervalTime > 0) {
      globalTimer.Interval = intervalTime;//设置计时器事件间隔执行时间
      globalTimer.AutoReset = true;
      globalTimer.Enabled = true; //是否执行System.Timers.Timer.Elapsed事件
    }
  }

  void StartORStopPlayMovieTimer(bool bStartORStop)
  {
    if (bStartORStop) {
      sLoadingMovie = "qidong";
      globalTimer.Start();
    } else {
      globalTimer.Stop();
    }
  }
  void Pause()
	{
		scrMedia_right.Pause ();
    Debug.LogError("Pause");
	}
	void Resume()
	{
    scrMedia_right.Resume ();
    Debug.LogError("Resume");
	}
	void OnGUI () 
	{
	}
	void Update () 
	{
    // On Android, Unity reports the back button as KeyCode.Escape.
    if (Input.GetKeyDown (KeyCode.Escape)) {//当监测到退出键按下用
 			quitVR();
		}
   

    if (fPlayUrl != string.Empty) {
      mPlayPath =fPlayUrl;
      fPlayUrl = string.Empty;
      Debug.LogError ("Update_mPlayPath:" + mPlayPath);
      PlayMovieFun (mPlayPath, fWaitTime);
    }

    if (Input.touchCount > 0) {
      lastTime = Time.time;
      ShowButton = true;
    } else {
    }
    // Example: a last touch at 10.0 seconds hides the button on the first frame after 15.0
    // seconds.
    if (Time.time - lastTime > 5) {
      ShowButton = false;
    }
	}


	public void quitVR(){
    scrMedia_right.Pause();
    // The status is read after Pause and before Stop. onFinish is then sent that status and a
    // fixed position of -1.
    int iPlay = scrMedia_right.GetStatus ();
    int iPostion =-1;
    Debug.LogError ("onFinish~iPlay:"+iPlay+"iPostion:"+iPostion);
    scrMedia_right.Stop();
    m_activity.Call("onFinish",iPlay,iPostion); 
	}
  private void setModel(string fPlayMode){
    Debug.LogError ("set PlayMode:" + fPlayMode);
    sPlayMode = fPlayMode;
  }
  IEnumerator waitAndGetModel( float waitTime )
  {
    yield return new WaitForSeconds (waitTime);
    Debug.LogError ("onGetModel" );
    m_activity.Call("onGetModel"); 
  }




  IEnumerator waitAndPlayFile( float waitTime )
  {
    // waitT arrives as fWaitTime, 5, and is divided by 1000 here, so the play step runs after 0.005
    // seconds rather than 5.
    float IwaitTime = waitTime / 1000;
    yield return new WaitForSeconds (IwaitTime);
    Debug.LogError ("waitAndPlayFile:"+IwaitTime );
    if(sPlayMode=="20"){
      // Resets the texture scale to 1 by 1, so mode "20" shows the whole video texture once.
      sizeX = 1;
      sizeY = 1;
      Vector2 size = new Vector2 (sizeX, sizeY);
      scrMedia_right.renderer.material.SetTextureScale ("_MainTex", size);
    }

    // The controllers are fetched from the cameras found in Start, and each call hands them the
    // current mode.
    CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft>();
    CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight>();
    CameraControlL.sPlayMode=sPlayMode;
    CameraControlR.sPlayMode=sPlayMode;
    Debug.LogError ("waitAndPlayFile:sPlayMode" );

    scrMedia_right.Play();
    Debug.LogError ("waitAndPlayFile:Play" );
    // Seeking to 0 right after Play makes playback begin at the start.
    scrMedia_right.SeekTo (0);
    Debug.LogError ("waitAndPlayFile:SeekTo" );
  }

  AndroidJavaObject m_activity;
}
