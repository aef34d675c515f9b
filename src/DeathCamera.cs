/*
 * Takes the game camera to the death point that gGame.DeathCam sends: from then on the camera flies
 * toward that point each frame and looks at the body it was given.
 */
using UnityEngine;

public class DeathCamera : MonoBehaviour {
	public float speed = 3f;
	Vector3 point;
	Transform body;
	bool flying;

	void ChangeToDeathCam (Vector3 pos) {
		point = pos;
		flying = true;
	}

	void AddDeathObj (Transform obj) {
		body = obj;
	}

	void Update () {
		if (flying) {
			transform.position = Vector3.Lerp(transform.position, point, Time.deltaTime * speed);
			if (body) {
				transform.LookAt(body.position);
			}
		}
	}
}
