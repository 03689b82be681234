/*
 * Runs the movie scene: it plays an advertisement, then a local or network movie whose path and
 * play mode come from a settings file, switches the screen objects for each mode, and replays when
 * a timer set to the movie's duration fires. Start hides the movie screen, and after 1.5 s
 * waitAndPlayFromSettings reads the file, gives the path to loadzimu, calls ISPlayer and creates
 * the timer. ISPlayer starts the advertisement and loads the movie by mode. waitAndPlayFile later
 * sets the layout, stops the advertisement, plays the movie and starts the timer. The timer's
 * thread only raises bPlayIsOver, and Update acts on that flag on the main thread.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Threading;

public class TXTFileComFun : MonoBehaviour {
	[HideInInspector]
	public string FileTextPath = string.Empty;
	private ArrayList fileLines;

	private AdvertisingPlayCtrl advMedia;
	private MediaPlayerCtrl scrMedia_left;
	private MediaPlayerCtrl scrMedia_right;
	private MediaPlayerCtrl scrMediaPT;


	public GameObject goAdvMedia;
	public GameObject goScrMedia_left;
	public GameObject goScrMedia_right;
	public GameObject goScrMediaPT;
	
	
	public GameObject goScrMedia_up;
	public GameObject goScrMedia_down;

	public GUISkin skin;
	
	/// <summary>
	/// Milliseconds: waitAndPlayFile divides by 1000, so 10965 gives a wait of about 11 s before
	/// the movie replaces the advertisement.
	/// </summary>
	static public float fAdvertisingTime = 10965f;	//广告播放时间
	/// <summary>
	/// Static, so the value is shared by every instance and outlives a scene load; Start resets it
	/// to "0".
	/// </summary>
	[HideInInspector]
	static public string sPlayMode = "0";		//播放模式  0--立体播放模式   1--两边播放模式   2--双边广告模式
	
	private float sizeX = 1f;
	private float sizeY = 1f;

	string testText = "meishi";
	string activeLog = "a  ";

	
	/// <summary>
	/// activeLog only records which objects are active at Awake and Start.
	/// </summary>
	void Awake () 
	{
		if (goAdvMedia.activeSelf)
		{
			activeLog += " 1";
			if(goAdvMedia.renderer.enabled) activeLog += "1";
		}
		
		if (goScrMedia_left.activeSelf) activeLog += " 2";
		if (goScrMedia_right.activeSelf) activeLog += " 3";
		if (goScrMediaPT.activeSelf) activeLog += " 4";
	}
	
	public string wish_FileTextPath;		//播放文件名路径
	private GameObject ObjCmL;
	private GameObject ObjCmR;
	private CameraSeeControlLeft CameraControlL;
	private CameraSeeControlRight CameraControlR;
	
	
	[HideInInspector]
	public bool bReadFile = false;
	[HideInInspector]
	static public string isSelectMovie;
	
	/// <summary>
	/// Seconds in waitAndReplay; in mode "20", PlayMovieFun scales it to milliseconds.
	/// </summary>
	static float fWaitTime = 3f;		///等待播放时间
	private int TimeController;		//影片计时
	//控制等待计数到达等待时间切屏幕播放影片
	private string sLoadingMovie ;
	private bool bPlayIsOver ;
	[HideInInspector]
	public System.Timers.Timer globalTimer;
	
	
	public LoadZiMuMobile loadzimu;
	private string wish_ZMFileName;

	public bool wish_ISPlayer;
	
	public GameObject zhezhaowu;
	
	void Start () 
	{
		activeLog += " 5";
		if (goAdvMedia.activeSelf)
		{
			activeLog += " 6";
			if(goAdvMedia.renderer.enabled) activeLog += "6";
		}
		
		if (goScrMedia_left.activeSelf) activeLog += " 7";
		if (goScrMedia_right.activeSelf) activeLog += " 8";
		if (goScrMediaPT.activeSelf) activeLog += " 9";
	        	

		advMedia = (AdvertisingPlayCtrl)(goAdvMedia.GetComponent("AdvertisingPlayCtrl"));
		scrMediaPT = (MediaPlayerCtrl)(goScrMediaPT.GetComponent("MediaPlayerCtrl"));
		
		// The movie object stays active with its renderer off. It stays hidden until
		// setScreenLayout picks a layout.
		goAdvMedia.SetActive(true);
		goScrMedia_left.SetActive(false);
		goScrMedia_right.SetActive(false);
		goScrMediaPT.SetActive(true);
	
		goScrMediaPT.renderer.enabled = false;		//片头不播放

		
		
		zhezhaowu.SetActive(true);
		zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(1,0,0.075f, 0.5f, "", "", 10);
		
		wish_ISPlayer = false;
		wish_ZMFileName = string.Empty;
		
		sPlayMode = "0";				//播放模式
		sLoadingMovie = "0";			//播放等待标志
		bReadFile = false;				//里读取文件执行模式标志

		bPlayIsOver = false;			//影片播放结束标记

		ObjCmL = GameObject.Find ("CameraLeft");
		ObjCmR = GameObject.Find("CameraRight");

		StartCoroutine(waitAndPlayFromSettings(1.5f));
	}
	
	public void ISPlayer()		//播放文件名路径
	{
		StartCoroutine(waitAndPlayAdvert(1.6f));

		// An empty path loads nothing, and modes "2" and "12" load nothing either, so only the
		// advertisement plays.
		if (FileTextPath == string.Empty) 
		{
		
		}
        else if (sPlayMode == "1")
        {
            PlayMovieFun(FileTextPath, fAdvertisingTime);
            
        }
        else if (sPlayMode == "2")
        {

        }
		else if (sPlayMode == "10") 
		{

			NetPlayMovieFun(FileTextPath, fAdvertisingTime);
		}
		else if (sPlayMode == "11") 
		{
			NetPlayMovieFun(FileTextPath, fAdvertisingTime);
		}
		else if (sPlayMode == "12") 
		{

		}
		else if (sPlayMode == "20") 
		{
			PlayMovieFun(FileTextPath, fWaitTime);
		}
        else
            PlayMovieFun(FileTextPath, fAdvertisingTime);
	}
	
	/// <summary>
	/// Same dispatch with a 1000 ms (1 s) wait. Mode "20" still uses fWaitTime.
	/// </summary>
	public void ISPlayer(string FileTextPath1)		//播放文件名路径
	{
		FileTextPath = FileTextPath1;
		
		float wT = 1000f;
		
        if (sPlayMode == "1")
        {
            PlayMovieFun(FileTextPath1, wT);

        }
        else if (sPlayMode == "2")
        {

        }
		else if (sPlayMode == "10") 
		{

			NetPlayMovieFun(FileTextPath1, wT);
		}
		else if (sPlayMode == "11") 
		{
			NetPlayMovieFun(FileTextPath1, wT);
		}
		else if (sPlayMode == "12") 
		{

		}
        else if (sPlayMode == "20")
        {
            PlayMovieFun(FileTextPath1, fWaitTime);
        }
        else
            PlayMovieFun(FileTextPath1, wT);
	}
	
	/// <summary>
	/// iMode 1, 2 and 3 map to modes "0", "1" and "3"; any other value keeps the current mode but
	/// still pushes it to the cameras and the layout.
	/// </summary>
	public void controlPlayModes(int iMode)	//控制播放模式
	{
		if (iMode == 1)
		{
			sPlayMode = "0";
		}else if (iMode == 2)
		{
			sPlayMode = "1";				//立体模式
		}
		else if (iMode == 3)
		{
			sPlayMode = "3";
		}
		
		CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft> ();
		CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight> ();
		CameraControlL.sPlayMode = sPlayMode;
		CameraControlR.sPlayMode = sPlayMode;
		
		setScreenLayout(sPlayMode);
	}

	#region 新建个文本文档
	/// <summary>
	/// Creates the file or appends to it, so each call adds info as one more line.
	/// </summary>
	private void CreateFile(string path, string name, string info) 
	{
		StreamWriter sw ;
		
		FileInfo t = new FileInfo (path + "//" + name);
		
		if (!t.Exists) 
		{
			sw = t.CreateText();
		} 
		else 
		{
			sw = t.AppendText();
		}
		
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}
	#endregion
	
	
	#region 读取文本文档
	private ArrayList LoadFile(string path, string name)
	{
		StreamReader sr = null;
		try
		{
			sr = File.OpenText(path + "//" + name);
		}
		catch(System.Exception)
		{
			return null;
		}

		string line;
		ArrayList arrlist = new ArrayList();
		while((line = sr.ReadLine())!=null)
		{
			arrlist.Add(line);
		}
		sr.Close();
		sr.Dispose();

		return arrlist;
	}
	#endregion
	
	#region 删除文本文档
	private void DeleteFile(string path, string name)
	{
		File.Delete(path + "//" + name);
	}
	#endregion

	#region Update
	void Update()
	{
		// A mode of "20" from the settings file therefore leads to scene 0 on the next frame.
		if(sPlayMode == "20") Application.LoadLevel(0);		//如果是双屏播放界面  则跳回  立体模式的选择界面
		
		#region 影片播放结束
		// The flag is raised on the timer's thread, so stopping and replaying happen here, on the
		// main thread where Unity calls are allowed.
		if (bPlayIsOver)
		{
			StopMoviePlay();
			
			StartCoroutine(waitAndReplay(fWaitTime));
			
			bPlayIsOver = false;
		}
		#endregion

		
	}

	private void CreatePlayMovieTimer()	//初始化影片计时器
	{
		sLoadingMovie = "creat";
		
		globalTimer = new System.Timers.Timer();
		// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why OnTimedEvent
		// only sets fields.
		globalTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); 
	}

	private void PlayMovieTimer(double intervalTime)
	{
		if (intervalTime > 0)
		{
			// Interval is in milliseconds, and AutoReset makes the timer fire again after each
			// interval until it is stopped; a value of 0 or less leaves the timer unchanged.
			globalTimer.Interval = intervalTime;
			globalTimer.AutoReset = true;
			globalTimer.Enabled = true;
		}
	}
	
	private void StartORStopPlayMovieTimer(bool bStartORStop)	//启动或关闭计时
	{
		if (bStartORStop) 
		{
			sLoadingMovie = "qidong";
			globalTimer.Start();
		}
		else 
		globalTimer.Stop();
	}

	public void OnTimedEvent(System.Object source, ElapsedEventArgs e)//计时器触发
	{
		sLoadingMovie = "DiaoYongLe";
		bPlayIsOver = true;
	}

	void OnDestroy()	// The timer runs on the clock, not the scene: release it with the scene.
	{
		if (globalTimer != null) globalTimer.Dispose();
	}
	#endregion
	
	#region 影片播放结束
	private void StopMoviePlay()
	{
		scrMediaPT.Stop();
	}
	#endregion

	#region 影片播放
	/// <summary>
	/// Mode "20" multiplies the wait by 1000 before waitAndPlayFile divides it back, so fWaitTime 3
	/// gives 3 s. Other modes pass milliseconds.
	/// </summary>
	private void PlayMovieFun(string moviePath, float waitT)
	{
		moviePath = "file://" + moviePath;
		
		scrMediaPT.Load(moviePath);
		scrMediaPT.SetVolume(0);
		
		if (sPlayMode == "20")
		{
				StartCoroutine(waitAndPlayFile(waitT * 1000));
		}
		else
		{
			StartCoroutine(waitAndPlayFile(waitT));
		}
	}
	
	
	private void NetPlayMovieFun(string moviePath, float waitT)
	{
		scrMediaPT.UnLoad();
		
		//播放器加载影片
		scrMediaPT.Load(moviePath);

		StartCoroutine(waitAndPlayFile(waitT));
	}
	#endregion
	

	IEnumerator waitAndPlayFile(float waitTime)				//等待播放
	{
		yield return new WaitForSeconds(waitTime / 1000);

		setScreenLayout(sPlayMode);
		
		if (sPlayMode != "20") 
		{
			
			// In mode "20" the advertisement keeps running alongside the movie.
			advMedia.SetVolume(0);
			advMedia.Stop();
		}
		CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft> ();
		CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight> ();
		CameraControlL.sPlayMode = sPlayMode;
		CameraControlR.sPlayMode = sPlayMode;
		
		
        loadzimu.yinpianStart = true;
		
		
		scrMediaPT.Play();
		
		scrMediaPT.SeekTo(0);
		scrMediaPT.SetVolume(0.5f);
		
		
		// waitAndPlayFromSettings creates the timer right after ISPlayer returns, before this wait
		// ends, so globalTimer exists here.
		PlayMovieTimer(scrMediaPT.GetDuration());
		
		
		StartORStopPlayMovieTimer(true);
		
	}
	
	IEnumerator waitAndReplay(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		setScreenLayout(sPlayMode);
		
		// Stopping before starting restarts the countdown, so the next play-over comes a full
		// interval after this replay.
		StartORStopPlayMovieTimer(false);
		
		StartORStopPlayMovieTimer(true);

		scrMediaPT.Play();
	}
	
	IEnumerator waitAndPlayAdvert(float waitTime)				//播放完毕后放广告
	{
		yield return new WaitForSeconds(waitTime);

		// Runs 1.6 s after ISPlayer, before the movie's wait ends (3 s in mode "20", about 11 s
		// otherwise), so the advertisement fills that gap.
		goAdvMedia.SetActive(true);
		goScrMedia_left.SetActive(false);
		goScrMedia_right.SetActive(false);
		goScrMediaPT.SetActive(true);
		
		goScrMediaPT.renderer.enabled = false;		//片头不播放
		
		advMedia.Play();
	}
	
	IEnumerator waitAndPlayFromSettings(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		fileLines = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");

		if(fileLines == null)
		{
			FileTextPath = string.Empty;
			sPlayMode = "0";
		}
		else 
		{
			foreach(string st in fileLines)
			{
				FileTextPath = st;
				// Only a line of exactly one space counts as blank; the last line still wins, so a
				// trailing " " clears the path.
				if(FileTextPath == " ")
				{
					FileTextPath = string.Empty;
				}
			}
	
			// An empty file skips this and keeps the mode Start set. For example, lines "1" and
			// "/m.mp4" give mode "1" and path "/m.mp4", which plays after 10.965 s.
			if(fileLines.Count > 0 && fileLines[0] != null)
			{	
				sPlayMode = fileLines[0].ToString();
			}
	
			if (FileTextPath != string.Empty)
			{
				loadzimu.SetstrFileName(FileTextPath);
			}
			
		}
		
		ISPlayer();

		// Until waitAndPlayFile sends the real mode, the cameras run with "100".
		if(sPlayMode != "20") 
		{
			CameraControlL = ObjCmL.GetComponent<CameraSeeControlLeft> ();
			CameraControlR = ObjCmR.GetComponent<CameraSeeControlRight> ();
			CameraControlL.sPlayMode = "100";
			CameraControlR.sPlayMode = "100";
		}

		CreatePlayMovieTimer();		//开启计时器
		
	}

	
	void setScreenLayout(string fPlayMode)	//设置播放模式
	{
		// Modes "1" and "11" show the left and right screens with the single screen's renderer
		// off; "10" and unlisted modes such as "0" show only the single screen.
		if(fPlayMode == "1")
		{
			goScrMedia_left.SetActive(true);
			goScrMedia_right.SetActive(true);
			goScrMediaPT.SetActive(true);
			goScrMediaPT.renderer.enabled = false;
			goAdvMedia.SetActive(false);
		}
		else if(fPlayMode == "2")
		{
		}
		else if(fPlayMode == "3")
		{
			// "3" hides every screen: the single screen stays active but with its renderer off.
			goScrMedia_left.SetActive(false);
			goScrMedia_right.SetActive(false);
			goScrMediaPT.SetActive(true);
			goScrMediaPT.renderer.enabled = false;
			goAdvMedia.SetActive(false);
			
		}
		else if(fPlayMode == "10")
		{
			goScrMedia_left.SetActive(false);
			goScrMedia_right.SetActive(false);
			goScrMediaPT.SetActive(true);
			
			goScrMediaPT.renderer.enabled = true;
			goAdvMedia.SetActive(false);
		}
		else if(fPlayMode == "11")
		{
			goScrMedia_left.SetActive(true);
			goScrMedia_right.SetActive(true);
			goScrMediaPT.SetActive(true);
			goScrMediaPT.renderer.enabled = false;
			goAdvMedia.SetActive(false);
			
		}
		else if(fPlayMode == "12")
		{
		}
		else if(fPlayMode == "20")
		{
		}
		else
		{
			goScrMedia_left.SetActive(false);
			goScrMedia_right.SetActive(false);
			goScrMediaPT.SetActive(true);
			
			goScrMediaPT.renderer.enabled = true;
			goAdvMedia.SetActive(false);
		}
	}
}
