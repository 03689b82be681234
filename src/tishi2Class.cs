/*
 * Runs a 3-2-1 countdown on this object's TextMesh when the static flag bCutBegin is set, then
 * hides both hint images and shows the play control bar.
 */
using UnityEngine;

public class tishi2Class : MonoBehaviour {

    public static bool bCutBegin = false;
	public GameObject goTishi1;		//提示 图1	向上移动播放控制栏 图片UI
	public GameObject goTishi2;		//提示 图2	点我开始 图片UI

	public GameObject ShowCtrl;		//播放控制栏 UI

	private TextMesh tmTishi1;
	private TextMesh tmTishi2;
	private int iTime = 0;

	void Start () {
	
	}
	
	void Update () {
        if (bCutBegin == true)
        {
            // Setting the flag again restarts the count from "3" without starting a second repeat.
            iTime = 0;//重新计时
            bCutBegin = false;
            tmTishi2 = GetComponent<TextMesh>();
            tmTishi2.text = "3";
            if (!IsInvoking("CutFun"))
            {
                InvokeRepeating("CutFun", 1.0f, 1.0f);
            }
        }
	}

	void CutFun()
	{
		iTime += 1;
		
		if(iTime == 1) {//产生倒计时数字
			tmTishi2.text = "2";
		}else if(iTime == 2)
		{
			tmTishi2.text ="1";
		}else if(iTime == 3)
		{
			goTishi1.SetActive(false);
			goTishi2.SetActive(false);
			ShowCtrl.SetActive(true);

			CancelInvoke("CutFun");
		}
	}
}
