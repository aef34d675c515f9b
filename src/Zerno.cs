/*
 * Drops an item that slows while falling and adds its score when it touches a ZernoM collider.
 */
using UnityEngine;

public class Zerno : MonoBehaviour {
	public int score;
	float dist;

	void Update () {
		// Fall speed is 2 minus dist, easing from 2 to 0.5 units per second once dist caps at 1.5.
		this.transform.position += new Vector3( 0, -2*Time.deltaTime + dist* Time.deltaTime, 0);
		dist += Time.deltaTime;

		if (dist > 1.5f)
			dist = 1.5f;
	}

	private void OnTriggerEnter(Collider coll)
	{
		if (coll.tag == "ZernoM") {
			Debug.Log("add!");
			GameObject.Find("Camera").GetComponent<gGame>().AddScore(score);
			Destroy(gameObject);
		}
		else if (coll.tag != "Zerno") {
			Destroy(gameObject);
		}
	}
}
