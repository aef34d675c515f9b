/*
 * Drives a traffic car over the waypoint graph with its NavMeshAgent. Within 5 units of its goal,
 * it picks a random next waypoint and retargets. BrakeZone's flag chooses speed 8 or 15.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public Transform current_wp;

	private Transform tr;
	public bool inBrakeZone = false;
	
	// Use this for initialization
	void Start () {
		tr = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Pins the height to 0 every frame.
		tr.position = new Vector3(tr.position.x,0,tr.position.z);
		// A waypoint with no next_wps is a dead end: the car keeps its last destination.
		if(GetComponent<NavMeshAgent>().remainingDistance<5 && current_wp.GetComponent<WP>().next_wps.Length>0) {
			int i = Random.Range(0,current_wp.GetComponent<WP>().next_wps.Length);
			Transform tar = current_wp.GetComponent<WP>().next_wps[i];
			current_wp = tar;
			GetComponent<NavMeshAgent>().SetDestination(current_wp.position);
		}
		if(inBrakeZone) {
			GetComponent<NavMeshAgent>().speed = 8;
		}
		else
			GetComponent<NavMeshAgent>().speed = 15;
	}

	
	

}
