/*
 * Links waypoints and, in the editor, draws a green line to each next waypoint.
 */
using UnityEngine;

public class WP : MonoBehaviour {
	public Transform[] next_wps;
	public Transform[] prev_wps;
	void OnDrawGizmos(){
		foreach(Transform wp in next_wps){
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position,wp.position);
		}
	}
}
