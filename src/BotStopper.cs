/*
 * Brakes the parent car every physics step while a Bot- or Player-tagged collider stays inside
 * this trigger.
 */
using UnityEngine;

public class BotStopper : MonoBehaviour {
	private CarController car;

	void Start () {
		car = transform.parent.GetComponent<CarController>();
	}

	void OnTriggerStay(Collider coll) {
		if(coll.tag == "Bot" || coll.tag == "Player") {
			car.Brake();
		}
	}

}
