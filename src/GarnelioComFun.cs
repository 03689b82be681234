/*
 * Plays video in a VR scene and relays state to the hosting Android activity. Start caches the
 * current activity, schedules onGetModel and onReday calls to it, hides the side screens, fades in
 * the cover and polls checkState until the player reports status 3. Play only stores a URL; Update
 * passes it to ISPlayer, which lays out the screens for sPlayMode and loads the movie at
 * fSeekPostion. setModel and SetPostion change those values and are not called within this class,
 * so they must run before Play for their values to apply to that load. quitVR stops the player and
 * reports its status through onFinish.
 */
using UnityEngine;
using System.Collections;


public class GarnelioComFun : MonoBehaviour {

	private GarneLioMediaPlayerCtrl scrMediaPT;

	 public GameObject goScrMedia_left;
	 public GameObject goScrMedia_right;
	 public GameObject goScrMediaPT;
   public GameObject goScrMedia_up;
   public GameObject goScrMedia_down;

   public GameObject coverObject;	//遮罩 如果使用素材之间有黑色 添加这个
   public AlertUI wish_AlertUI;	//进度条
   [HideInInspector]
	 public string mPlayPath = string.Empty;
	 /// <summary>
	 /// Pending URL from Play; empty means nothing to load, and Update resets it after use so each
	 /// Play causes one load.
	 /// </summary>
	 private string fPlayUrl = string.Empty;
	  private string fNetWorkChange = "0" ;

	 /// <summary>
	 /// Seek position sent with the next load; stays "0" until SetPostion changes it.
	 /// </summary>
	 private string fSeekPostion = "0" ;

   /// <summary>
   /// Static and shared; Start resets it to "0", and PlayMovieFun copies it to both camera
   /// controls.
   /// </summary>
   public static string sPlayMode = "0" ;
    /// <summary>
    /// Delay in seconds before onReday is sent to the activity.
    /// </summary>
    public static float fWaitTime = 10.0f;

	private GameObject ObjCmL;
	private GameObject ObjCmR;
	private CameraSeeControlLeft CameraControlL;
	private CameraSeeControlRight CameraControlR;

    private AndroidJavaObject m_activity;

	void Start () {

        name = "OVRCameraController";

        sPlayMode = "0";

        // The coroutine pauses at its first wait, so m_activity is assigned below before
        // onGetModel is called.
        StartCoroutine(waitAndGetModel(1.5f));

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        StartCoroutine(waitAndReportReady(fWaitTime));
        Debug.Log(m_activity.ToString());
		
		scrMediaPT = (GarneLioMediaPlayerCtrl)goScrMediaPT.GetComponent("GarneLioMediaPlayerCtrl");
		goScrMedia_left.SetActive(false);
		goScrMedia_right.SetActive(false);
		goScrMediaPT.SetActive(true);
		// The player object stays active with only its renderer hidden until setScreenLayout picks
		// a layout.
		goScrMediaPT.renderer.enabled = false;

		ObjCmL = GameObject.Find("CameraLeft");
		ObjCmR = GameObject.Find("CameraRight");

		coverObject.SetActive(true);
        coverObject.GetComponent<ChangeSceneOrFunction>().GradientEffect(1.0f,0.0f, 0.075f, 0.5f ,string.Empty, string.Empty,10f);	//调用视频进场渐变显示功能
		wish_AlertUI.AlertUIState(0);

		// Polling begins after 10 seconds and repeats every 0.3 seconds until checkState cancels
		// it.
		InvokeRepeating("checkState", 10.0f, 0.3f);
	}
	
	void Update () {

        if (fPlayUrl != string.Empty)
        {
            mPlayPath = fPlayUrl;
            fPlayUrl = string.Empty;
            Debug.LogError("Update_mPlayPath:" + mPlayPath);

            // fSeekPostion is not reset here, so later loads reuse the last position set.
            ISPlayer(mPlayPath, fSeekPostion);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitVR();
        }
	}

    public void quitVR()
    {
        scrMediaPT.Pause();
        int iPlay = scrMediaPT.GetStatus();
        // onFinish always receives -1 as the position; the status is read after Pause and before
        // Stop.
        int iPostion = -1;
        Debug.LogError("onFinish~iPlay:" + iPlay + "iPostion:" + iPostion);
        scrMediaPT.Stop();
        m_activity.Call("onFinish", iPlay, iPostion);
    }


    private void setModel(string fPlayMode)
    {

        Debug.LogError("set PlayMode:" + fPlayMode);
        sPlayMode = fPlayMode;
    }

    private IEnumerator waitAndGetModel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Debug.LogError("onGetModel");
        m_activity.Call("onGetModel");
    }

	 /// <summary>
	 /// Only status 3 hides the progress UI and ends polling; any other value keeps it running.
	 /// </summary>
	 private void checkState() {			//判断 媒体是否准备好 如果准备好 隐藏进度条图片
		 int stateRet = scrMediaPT.GetStatus();
		 if(stateRet == 3) {
            wish_AlertUI.Hide();
            CancelInvoke("checkState");
		 }
	 }
	
	 /// <summary>
	 /// The layout is applied for the current sPlayMode before the load begins.
	 /// </summary>
	 public void ISPlayer(string PlayPath, string sSeekPos) {		//播放视频 传视频路径
		mPlayPath = PlayPath;
		setScreenLayout(sPlayMode);

        Debug.LogError("ISPlayer:" + PlayPath);
		PlayMovieFun (PlayPath, sSeekPos);
	 }
	
	 private void PlayMovieFun(string moviePath, string sSeekPos) {		//播放视频
		 // ObjCmL and ObjCmR come from GameObject.Find in Start, so both camera objects must exist
		 // by those names then.
		 CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft>();
		 CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight>();
		 CameraControlL.sPlayMode = sPlayMode;
		 CameraControlR.sPlayMode = sPlayMode;

         Debug.LogError("PlayMovieFun:" + moviePath);
		 scrMediaPT.Load (moviePath, sSeekPos);
	 }
	
	 /// <summary>
	 /// "1" and "11" show the left and right screens with the main renderer hidden; "3" hides the
	 /// sides and the main renderer; "10" and any unlisted value show only the main renderer; "2",
	 /// "12" and "20" leave the layout unchanged.
	 /// </summary>
	 private void setScreenLayout(string fPlayMode) { 
		if(fPlayMode == "1") {
			goScrMedia_left.SetActive(true);
			goScrMedia_right.SetActive(true);
			goScrMediaPT.SetActive(true);
			goScrMediaPT.renderer.enabled = false;
		}else if (fPlayMode == "2") {
        }else if(fPlayMode == "3") {
			goScrMedia_left.SetActive(false);
			goScrMedia_right.SetActive(false);
			goScrMediaPT.SetActive(true);
			goScrMediaPT.renderer.enabled = false;
        } else if (fPlayMode == "10")
        {
            goScrMedia_left.SetActive(false);
            goScrMedia_right.SetActive(false);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = true;
        } else if (fPlayMode == "11")
        {
            goScrMedia_left.SetActive(true);
            goScrMedia_right.SetActive(true);
            goScrMediaPT.SetActive(true);
            goScrMediaPT.renderer.enabled = false;
        } else if (fPlayMode == "12")
        {
        } else if (fPlayMode == "20")
        {
        }
        else {
			goScrMedia_left.SetActive(false);
			goScrMedia_right.SetActive(false);
			goScrMediaPT.SetActive(true);
			goScrMediaPT.renderer.enabled = true;
		}
	}

    private IEnumerator waitAndReportReady(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        m_activity.Call("onReday");
    }

    private void Play(string playUrl)
    {
        // The load happens on the next Update.
        fPlayUrl = playUrl;

        Debug.LogError("fPlayUrl:" + fPlayUrl);
    }

    private void Pause()
    {
        scrMediaPT.Pause();
        Debug.LogError("Pause");

    }

    private void Resume()
    {
        scrMediaPT.Resume();
        Debug.LogError("Resume");

    }

    private void NoResource()
    {
        wish_AlertUI.AlertUIState(1);
        Debug.LogError("NoResource");
    }

    private void DataError()
    {
        wish_AlertUI.AlertUIState(2);
        Debug.LogError("DataError");
    }

    private void NetWorkChange(string sNetWorkChange)
    {
        fNetWorkChange = sNetWorkChange;
        // "0" shows alert state 3 and "2" calls NullWifi; other values are only stored.
        if (sNetWorkChange == "0")
        {
            wish_AlertUI.AlertUIState(3);
        }else if(sNetWorkChange == "2") {
			wish_AlertUI.NullWifi();
		}
        Debug.LogError("NetWorkChange:" + fNetWorkChange);

    }

   

    void OnGUI()
    {
    }

    private void SetPostion(string seekPostion)
    {
        // Used by the next load triggered through Play.
        fSeekPostion = seekPostion;
        Debug.LogError("fSeekPostion:" + fSeekPostion);
    }
}
