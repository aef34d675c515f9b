/*
 * Every seventh frame, if tar is set, turns this object toward it and keeps only the yaw.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	
	private Transform _car;
	private int frame;
	public Transform tar;
	void Start(){
		_car = GameObject.Find("car4").transform;
	}
	void Update () {
		frame++;
		if(frame % 7==0)
		if(tar!=null){
			transform.LookAt(tar.position);
			// Drops pitch and roll so the arrow stays flat.
			transform.rotation = Quaternion.Euler( new Vector3(0,transform.rotation.eulerAngles.y,0));
		}
	}
}
