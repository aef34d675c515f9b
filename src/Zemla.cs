/*
 * On the first entry by a Player-tagged collider while the player's motor value is positive, adds
 * one point and shows the mesh.
 */
using UnityEngine;

public class Zemla : MonoBehaviour {
	private bool on;

	void OnTriggerEnter(Collider coll) {
		if(coll.tag=="Player" && !on && GameObject.Find("Camera").GetComponent<gGame>().player.GetComponent<CarController>().motor>0){
			on = true;
			GameObject.Find("Camera").GetComponent<gGame>().AddScore(1);
			GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
