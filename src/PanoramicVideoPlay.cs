/*
 * Plays one movie whose path comes from a settings file on the device's SD card, and hands control
 * back to the Android activity on request. Start finds the two camera objects and the current
 * activity. After 2.2 s, waitAndPlayFromSettings reads the file; in mode "20", PlayMovieFun loads
 * the path and waitAndPlayFile passes the mode to both camera controllers and plays. A touch shows
 * a GUI button for 5 s. That button, or Escape, calls the activity's StartActivity1 with
 * "showBack", and 0.9 s later waitAndReadFile rereads the file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Threading;

public class PanoramicVideoPlay : MonoBehaviour {
	/// <summary>
	/// Lines of the settings file from the latest read, replaced by each read; null when the file
	/// could not be opened.
	/// </summary>
	private ArrayList fileLines;
	public MediaPlayerCtrl scrMedia_right;
	public string FileTextPath;
    [HideInInspector]
    public string sPlayMode;		//播放模式  0--立体播放模式   1--两边播放模式
	[HideInInspector]
	public string isSelectMovie;
	
	static private float fWaitTime = 5f;		///等待播放时间

    [HideInInspector]
    public bool bReadFile = false;
	//控制等待计数到达等待时间切屏幕播放影片
	private string sLoadingMovie ;
	private bool bPlayIsOver ;

	private CameraSeeControlLeft CameraControlL;
	private CameraSeeControlRight CameraControlR;		
	private System.Timers.Timer globalTimer;
    private GameObject ObjCmL;
    private GameObject ObjCmR;

	private float sizeX = 1f;
	private float sizeY = 1f;
    
	//返回按钮
	private float lastTime;
	/// <summary>
	/// Set by any touch and cleared once Time.time is more than 5 s past lastTime, the time of the
	/// last frame with a touch.
	/// </summary>
	private bool ShowButton = false;
	public GameObject zhezhaowu;


	private void Start () 
    {
        sPlayMode = "0";				//播放模式
        sLoadingMovie = "0";
        bReadFile = false;

        bPlayIsOver = false;

        ShowButton = false;

        // waitAndPlayFile reads the camera components from these objects, so both must exist in
        // the scene under these names.
        ObjCmL = GameObject.Find("CameraLeft");
        ObjCmR = GameObject.Find("CameraRight");

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        StartCoroutine(waitAndPlayFromSettings(2.2f));
	}
	
	
	/// <summary>
	/// Waits before reading the settings file. The first line is the play mode and the last line is
	/// the movie path. Only mode "20" starts playback here. If the file can't be opened or is
	/// empty, the path is empty and the mode is "0".
	/// </summary>
	IEnumerator waitAndPlayFromSettings(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		fileLines = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
        
		if(fileLines == null || fileLines.Count == 0)
		{
			FileTextPath = string.Empty;
			sPlayMode = "0";
		}
		else 
		{
			// A single-line file such as "20" makes that one line both the mode and the path.
			foreach(string st in fileLines)
			{
				FileTextPath = st;
			}
			
			sPlayMode = fileLines[0].ToString();
			if (sPlayMode == "20")
			{
				PlayMovieFun(FileTextPath, fWaitTime);
			}
		}
	}
	
	private ArrayList LoadFile(string path, string name)
	{
		StreamReader sr = null;
		try
		{
			sr = File.OpenText(path + "//" + name);
		}
		catch(System.Exception)
		{
			// Any failure to open, such as a missing file, comes back as null, which both readers
			// of the file treat as having no settings.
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
	
	
	private void PlayMovieFun(string moviePath, float waitT)
	{
		moviePath = "file://" + moviePath;

        scrMedia_right.Load(moviePath);

        scrMedia_right.SetVolume(0);
	
		if (sPlayMode == "20")
		{
				StartCoroutine(waitAndPlayFile(waitT));
		}
		
	}
	

	/// <summary>
	/// waitTime is divided by 1000, so the fWaitTime of 5 passed in gives a 0.005 s wait.
	/// </summary>
	IEnumerator waitAndPlayFile(float waitTime)				//等待播放
	{	
		yield return new WaitForSeconds(waitTime / 1000f);

		if (sPlayMode == "20")
		{
			sizeX = 1f;
            sizeY = 1f;
			Vector2 size = new Vector2(sizeX, sizeY);
            scrMedia_right.renderer.material.SetTextureScale("_MainTex", size);
		}
		
		CameraControlL= ObjCmL.GetComponent<CameraSeeControlLeft> ();
		CameraControlR= ObjCmR.GetComponent<CameraSeeControlRight> ();
		
		
		CameraControlL.sPlayMode = sPlayMode;
		CameraControlR.sPlayMode = sPlayMode;
		
		
        // Play is followed by a seek to 0, and the volume muted at load is raised to 0.5 last.
        scrMedia_right.Play();
        scrMedia_right.SeekTo(0);
        scrMedia_right.SetVolume(0.5f);

	}


    private void PlayMovieTimer(double intervalTime)
    {
        if (intervalTime > 0)
        {
            globalTimer.Interval = intervalTime;
            globalTimer.AutoReset = true;
            globalTimer.Enabled = true;
        }
    }

    private void StartORStopPlayMovieTimer(bool bStartORStop)
    {
        if (bStartORStop)
        {
            sLoadingMovie = "qidong";
            globalTimer.Start();
        }
        else
            globalTimer.Stop();
    }

	
	void OnGUI()
	{
		
		if(ShowButton)
		{
			if (GUI.Button (new Rect (30, 30, 250, 110), "返回")) 
			{	
				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
				
				zhezhaowu.SetActive(true);
				zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(0,1,0.075f, 0.5f, "", "", 10);
				// The activity call sits between a fade in and a fade out on zhezhaowu's
				// ChangeSceneOrFunction.
				jo.Call("StartActivity1","showBack");
				zhezhaowu.GetComponent<ChangeSceneOrFunction>().GradientEffect(1,0,0.075f, 0.5f, "", "", 10);

                StartCoroutine(waitAndReadFile(0.9f));
			}
		}
	}

    IEnumerator waitAndReadFile(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        fileLines = LoadFile("/mnt/sdcard/welreno/files", "fileText.txt");
        // A file with fewer than two lines leaves the mode and the scene unchanged.
        if (fileLines == null || fileLines.Count < 2) yield break;

        sPlayMode = fileLines[0].ToString();
        isSelectMovie = fileLines[1].ToString();

        if (isSelectMovie == "1")
        {
            Application.LoadLevel(0);
        }
    }


	void Update()
	{
		#region
		if(Input.touchCount > 0)
        {
			lastTime = Time.time;
    		ShowButton = true;
 		}
		else
		{
	    }

	   	if(Time.time - lastTime > 5)
	   	{
    		ShowButton = false;
    	}
		
    	// Escape, which Unity also reports for the Android back key, takes the same path as the
    	// button but without the fade.
    	if(Input.GetKeyDown(KeyCode.Escape))
    	{
            m_activity.Call("StartActivity1", "showBack");
            StartCoroutine(waitAndReadFile(0.9f));
    	}
    	#endregion
	}


    private AndroidJavaObject m_activity;
}
