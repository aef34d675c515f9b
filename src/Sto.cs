/*
 * Every tenth frame, a stop checks the car4 object against mission state on the Camera's gGame. An
 * end stop closes the mission when that car is within 3 units and moving at 1.5 or less. A start
 * stop starts the mission. Both act only while curPP is 1.
 */
using UnityEngine;

public class Sto : MonoBehaviour {

	Transform _car;
	public bool isStart=false;
	public bool isEnd=false;
	int frame;
	void Start () {
		_car = GameObject.Find("car4").transform;
	}

	/// <summary>
	/// Hiding the marker also clears both flags, so the stop stays idle until it is flagged again.
	/// </summary>
	public void SetAct(bool active){
			transform.FindChild("mod").gameObject.SetActive(active);
		if(!active){
			isStart=false;
			isEnd=false;
		}
	}
	void Update () {
		frame++;
		if(frame%10 == 0){
			
		
			if(_car.GetComponent<Rigidbody>().velocity.magnitude<=1.5f){
				if((_car.position-this.transform.position).magnitude<=3f && isEnd && GameObject.Find("Camera").GetComponent<gGame>().curPP==1){
					GameObject.Find("Camera").GetComponent<gGame>().CloseMission();
				}
			}
			// This ignores speed and distance, so an isStart stop calls StartMission every tenth
			// frame while curPP stays 1.
			if(GameObject.Find("Camera").GetComponent<gGame>().curPP==1 && isStart){
				GameObject.Find("Camera").GetComponent<gGame>().StartMission();
			}
		}
	}
}
