/*
 * Stand-in for the vehicle asset's CarInput, which the game does not ship: curBrk goes from 0 to 1
 * as the Vertical axis is pulled back.
 */
using UnityEngine;

public class CarInput : MonoBehaviour {
	public float curBrk;

	void Update () {
		curBrk = Mathf.Clamp(-Input.GetAxis("Vertical"), 0f, 1f);
	}
}
