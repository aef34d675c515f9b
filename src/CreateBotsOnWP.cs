/*
 * At start, spawns a random car prefab above some WP-tagged waypoints and gives each car that
 * waypoint as its current one.
 */
using UnityEngine;

public class CreateBotsOnWP : MonoBehaviour {

	public GameObject[] cars;
	public int k;
	private GameObject[] wps;
	private GameObject bot;
	
	void Start () {
		wps = GameObject.FindGameObjectsWithTag("WP");
		foreach(GameObject wp in wps) {
			// Integer Random.Range excludes k, so each waypoint spawns with chance 1/k (k=4:
			// values 0 to 3); k of 1 or less never spawns.
			if(Random.Range(0,k)==1) {
				// The 10-unit lift is undone by Car.Update, which pins y to 0 each frame.
				bot = Instantiate(cars[Random.Range(0,cars.Length)],wp.transform.position+new Vector3(0,10,0),wp.transform.rotation) as GameObject;
				bot.GetComponent<Car>().current_wp = wp.transform;
			}
		}
		
	}


}
