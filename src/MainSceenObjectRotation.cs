/*
 * Rocks the object around z: rotation moves offset times intensity degrees per second, flipping
 * sign past ±10, so at intensity 0.5 it swings 2.5 degrees per second.
 */
using UnityEngine;

public class MainSceenObjectRotation : MonoBehaviour {
	private float rotation ;
	private float offset = 5;
	public float intensity = 0.5f;
	// Use this for initialization
	void Start () {
		rotation = Mathf.DeltaAngle(0, this.transform.localRotation.eulerAngles.z);
	}
	
	// Update is called once per frame
	void Update () {
		rotation = rotation+offset*intensity*Time.deltaTime;
		if(rotation>10){
		offset = -5;
		}
		else if(rotation < -10){
		offset =5;
		}
		this.transform.localRotation =Quaternion.Euler(new Vector3(transform.localRotation.eulerAngles.x,transform.localRotation.eulerAngles.y,rotation));
	}
}
