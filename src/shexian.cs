/*
 * Each physics step casts a ray from the handle along this object's forward direction; on hitting
 * an object tagged "jindukuai" it moves progressBlock to the hit's X with Y and Z at 0.
 */
using UnityEngine;

public class shexian : MonoBehaviour {

	public GameObject RemoteStartPoint;		//手柄

	public Transform progressBlock;
	
	void Start () {
	
	}
	
	void Update () {
	}

	void FixedUpdate()
	{
		try{
			Ray ray = new Ray(RemoteStartPoint.transform.position , transform.forward);
            RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
                if (hit.collider.gameObject.tag.Equals("jindukuai"))
                {
               
                    Debug.Log(hit.point.x);
                    progressBlock.position = new Vector3(hit.point.x, 0, 0);
                }
			}
		}catch(System.Exception e){
			Debug.LogError(e);
		}
	}
}
