/*
 * Sets a Car's inBrakeZone while its collider is inside this trigger, so that Car lowers its agent
 * speed from 15 to 8.
 */
using UnityEngine;

public class BrakeZone : MonoBehaviour {
	
	void OnTriggerEnter(Collider coll) {
		if(coll.GetComponent<Car>()) {
			coll.GetComponent<Car>().inBrakeZone = true;
		}
	}
	
	void OnTriggerExit(Collider coll){
		if(coll.GetComponent<Car>()){
			coll.GetComponent<Car>().inBrakeZone = false;
		}
	}

}
