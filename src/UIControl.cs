/*
 * Shows the UI canvas for 5 s after the last touch and runs two toggles. rotClick swaps objRC1 and
 * objRC2 and turns the TouchOrb behaviour on ovrCam on or off. ScreenClick swaps objSC1 and objSC2
 * and changes camera depths to put either Cam or the left and right pair on top. bRot and bCam
 * hold the state of each toggle.
 */
using UnityEngine;

public class UIControl : MonoBehaviour {
    public Camera LeftCam;
    public Camera rightCam;
    public Camera Cam;

    public GameObject objDriveRot;
    public GameObject ovrCam;
    private Color mColor1;
    private Color mColor2;
    
    private object dan;
    private object shuang;

    private Sprite spDan;
    private Sprite spshuang;

    /// <summary>
    /// true means TouchOrb is off and objRC1 is shown, so the first rotClick turns TouchOrb on.
    /// </summary>
    private bool bRot = true ;

    private float lastTime;
    private bool ShowButton = false;
    public GameObject UICan;

    private bool bCam = false ;
	// Use this for initialization
	void Start () {
        mColor1 = new Color(1f, 1f, 1f);
        mColor2 = new Color(0f, 0.78f,0.78f);

    }
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            lastTime = Time.time;
            ShowButton = true;

            UICan.SetActive(true);
        }
        else 
        {
        }

        // Example: with the last touch at 12 s, the canvas hides on the first frame after 17 s.
        if (Time.time - lastTime > 5)
        {
            ShowButton = false;

            UICan.SetActive(false);
        }

	}

    private void OnGUI()
    {
    }

    //修正视图
    public void rotClick()
    {
        if (bRot)
        {
            bRot = false;
            objRC1.SetActive(false);
            objRC2.SetActive(true);

            (ovrCam.GetComponent("TouchOrb") as MonoBehaviour).enabled = true;
        }
        else 
        {
            bRot = true;
            objRC1.SetActive(true);
            objRC2.SetActive(false);

            (ovrCam.GetComponent("TouchOrb") as MonoBehaviour).enabled = false;
        }
    }

    //选择屏幕
    public void ScreenClick()
    {
        // A higher depth is drawn later, on top. bCam true puts Cam over the pair. Going back to
        // the pair also shows objRC1 and turns TouchOrb off, as rotClick does.
        if (bCam)
        {
            bCam = false;
            bRot = true;
            objSC1.SetActive(false);
            objSC2.SetActive(true);
            LeftCam.depth = 2;
            rightCam.depth = 2;
            Cam.depth = 0;
            objRC1.SetActive(true);
            objRC2.SetActive(false);

            (ovrCam.GetComponent("TouchOrb") as MonoBehaviour).enabled = false;
        }
        else
        {
            // bRot is left as it is here, so rotation keeps its state while Cam is on top.
            bCam = true;
            objSC1.SetActive(true);
            objSC2.SetActive(false);
            Cam.depth = 2;
            LeftCam.depth = 0;
            rightCam.depth = 0;
        }
    }

    public GameObject objRC1;
    public GameObject objRC2;
    public GameObject objSC1;
    public GameObject objSC2;
}
