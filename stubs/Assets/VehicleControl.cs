/*
 * Stand-in for the vehicle asset's VehicleControl, which the game does not ship: speed in km/h
 * from the Rigidbody's velocity, the gear's sign from the direction of travel, and an engine RPM
 * that rises with speed, for VehicleGUI to draw.
 */
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public int currentGear;
	public float motorRPM;
	public float speed;

	void Update () {
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		speed = velocity.magnitude * 3.6f;
		currentGear = (int)Mathf.Sign(Vector3.Dot(velocity, transform.forward));
		motorRPM = 800f + speed * 40f;
	}
}
