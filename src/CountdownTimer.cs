/*
 * Counts down a set number of seconds on a TextMesh once playback ends, then hides its UI and
 * hands off to the lighting and VR controller. StateDJS records the mode, shows the matching
 * object and starts DTime once per second. DTime shows the remaining seconds until the tick count
 * reaches wish_Time. It then deactivates both UI objects and this object. In state 1 it stops
 * repeating and sets wish_ChangeLight dark; in state 2 it stops repeating, sets it bright and
 * calls vrController.quitVR.
 */
using UnityEngine;

public class CountdownTimer : MonoBehaviour {
	/// <summary>
	/// Countdown length in seconds; the text shows wish_Time down to 1 before the ending runs.
	/// </summary>
	public int wish_Time;
	public TextMesh wish_TextMesh;	
	public GameObject wish_JR;		
	public GameObject wish_TC;		
	public ChangeLight wish_ChangeLight;

	public GarnelioComFun vrController;
	private int wish_Tick;
	/// <summary>
	/// Mode from StateDJS, read again by DTime to pick the ending.
	/// </summary>
	private int wish_State;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	 /// <summary>
	 /// State 1 shows wish_JR and state 2 shows wish_TC; any other value is stored but starts no
	 /// countdown.
	 /// </summary>
	 public void StateDJS(int State) {	
        wish_State = State;
        switch (State)
        {
            case 1:
                Debug.LogError("PlayOverStateDJS1");
                    wish_JR.SetActive(true);
                    InvokeRepeating("DTime", 0.0f, 1.0f);
                    wish_Tick = 0;
                break;
            case 2:
                Debug.LogError("PlayOverStateDJS2");
                wish_TC.SetActive(true);
                InvokeRepeating("DTime", 0.0f, 1.0f);
                wish_Tick = 0;
                break;
            default:
                break;
        }

	 }
	
	 private void DTime ()		//倒计时
	 {
		 // Example: wish_Time 3 shows "3", "2", "1" on ticks 0 to 2, and tick 3 runs the ending
		 // branch.
		 if(wish_Tick < wish_Time)				//调用播放完成 倒计时 wish_Time 秒 后 关闭 倒计时相关UI 和 调用播放完成环境变亮 为 VR 结束素材
         {				
			 wish_TextMesh.text = (wish_Time - wish_Tick).ToString();	//倒计时显示
		 }else {
			 wish_JR.SetActive(false);
			 wish_TC.SetActive(false);
			 this.gameObject.SetActive(false);

             switch (wish_State)
             {
                 case 1:
                     CancelInvoke("DTime");
                     wish_ChangeLight.wish_dark = true;  //切换为入口VR 或 暗环境
                     Debug.LogError("PlayOver1");
                     break;
                 case 2:
                     CancelInvoke("DTime");
                     wish_ChangeLight.wish_bright = true; //切换为入口VR 或 亮环境
                     Debug.LogError("PlayOver2");
                     vrController.quitVR();
                     break;
                 default:
                     break;
             }
		 }
		 
		 // Incremented after the comparison, so the first call compares tick 0.
		 wish_Tick++;
	 }
}
