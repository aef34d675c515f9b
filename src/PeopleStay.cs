/*
 * Starts the Idle_Combat_Base clip on this object's Animation component at start.
 */
using UnityEngine;

public class PeopleStay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Animation>().Play("Idle_Combat_Base");
	}

}
