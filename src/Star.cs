/*
 * Counts whole seconds through InvokeRepeating, loads the logo video into both players at 3 s with
 * the left one muted, plays both at 6 s and stops counting at 1000.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public MediaPlayerCtrl scrMedia_left;
	public MediaPlayerCtrl scrMedia_right;
	private int gametime = 0;
	// Use this for initialization
	void Start () {
		InvokeRepeating("LaunchProjectile",1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void LaunchProjectile()
	{
		gametime ++;
		if (gametime == 1000)
		{
			CancelInvoke();
		}
		
		
		if(gametime == 3)
		{
			scrMedia_left.Load("Welreno_logo_video.mp4");
			scrMedia_right.Load("Welreno_logo_video.mp4");
			scrMedia_left.SetVolume(0);
			
		}
		
		if(gametime == 6)
		{
			scrMedia_left.Play();
			scrMedia_right.Play();
		}
		
	}
}
