/*
 * Drives a car from gGame's pedal and wheel inputs or, for bots, toward the scene object named by
 * botPoint. Update turns input into accel and steer, CarMove sets the wheel colliders' steer
 * angles and torques, and UpdateWheels moves the wheel meshes to match. The car that is not a bot
 * registers itself as gGame's player in Start, and calls Lose once when it rolls onto its side.
 */
using System;
using UnityEngine;

public class CarController : MonoBehaviour
{
	int frame;
	public bool isBot;
	public int botPoint;
	public Vector3 botPT;
	public GameObject ff;
	[Serializable]
	public class WheelData
	{
		public Transform wheelTransform;
		public WheelCollider col;
		public Vector3 wheelStartPos;
		public float rotation;
	}

	public WheelCollider[] WColForward;
	public WheelCollider[] WColBack;
	public Transform[] wheelsF;
	public Transform[] wheelsB;
	public float motor;

	public bool canMove = true;

	public float wheelOffset = 0.1f;
	public float wheelRadius = 0.13f;
	public float maxSteer = 30f;
	public float maxAccel = 25f;
	public float maxBrake = 50f;

	/// <summary>
	/// Front wheels come first, then back; UpdateWheels steers only the first two entries.
	/// </summary>
	protected WheelData[] wheels;

	public Transform COM;

	public GameObject go;
	public Vector3 gov;

	public float velSpeed;

	public int stayCounter;
	public int stayTime;
	public float staySteer;
	private int brake;
	private float accel;
	private float steer;
	private float dsteer;
	private GameObject wheelSteer;

	public float time_zerno;
	public GameObject zerno;
	public Transform zernoPoint;

	private gGame _game;
	private bool deathFlag = false;

	void Start ()
	{
		if (!isBot) {
			wheelSteer = GameObject.Find ("wheelSteer2");
			GameObject.Find ("Camera").GetComponent<gGame> ().player = gameObject;
		}
		GetComponent<Rigidbody> ().centerOfMass = COM.localPosition;
		wheels = new WheelData[WColForward.Length+WColBack.Length];
		for (int i = 0; i <WColForward.Length; i++) {
			wheels [i] = SetupWheels(wheelsF[i], WColForward[i]);
		}
		for (int i = 0; i <WColBack.Length; i++) {
			wheels [i+WColForward.Length] = SetupWheels(wheelsB[i], WColBack[i]);
		}

		GameObject cameraObject = GameObject.Find("Camera");

		if (cameraObject != null) {
			_game = cameraObject.GetComponent<gGame>();
		}

		if (isBot) {
			// The target is the object named by the number, e.g. botPoint 3 finds "3"; such an
			// object must exist.
			botPT = GameObject.Find(botPoint.ToString()).transform.position;
		}
	}

	WheelData SetupWheels(Transform wheel, WheelCollider col)
	{
		WheelData d = new WheelData();
		d.wheelTransform = wheel;
		d.col = col;
		d.wheelStartPos = wheel.transform.localPosition;
		return d;
	}
	
	void Update ()
	{
		if (canMove) {
		// accel loses 20% per frame, so bot throttle fades between its eighth-frame updates.
		accel *= 0.8f;

		if (isBot) {
			frame++;
			if (frame % 8 == 0) {
				// Stuck check on sampled frames: speed under 1 raises stayCounter and moving
				// lowers it; at 40 the bot reverses for 20 samples with a random full steer.
				if (GetComponent<Rigidbody>().velocity.magnitude < 1) {
					stayCounter++;
				} else {
					if (stayCounter > 0) {
						stayCounter--;
					}
				}
				ff.transform.LookAt (botPT);
				float ang;
				Vector2 v1 = new Vector2 (transform.forward.x, transform.forward.z);
				v1 = v1.normalized / v1.normalized.magnitude;
				Vector2 v2 = new Vector2 (ff.transform.forward.normalized.x, ff.transform.forward.normalized.z);
				v2 = v2.normalized / v2.normalized.magnitude;

				// Unsigned angle from the car's flat heading to the target; the test with a
				// 5-degree turn below finds which side the target is on.
				ang = Mathf.Acos (v1.x * v2.x + v1.y * v2.y) * Mathf.Rad2Deg;
				transform.Rotate (new Vector3 (0, 5f, 0f));
				v1 = new Vector2 (transform.forward.x, transform.forward.z);
				v1 = v1.normalized / v1.normalized.magnitude;
				transform.Rotate (new Vector3 (0, -5f, 0f));
				float s_ang = Mathf.Acos (v1.x * v2.x + v1.y * v2.y) * Mathf.Rad2Deg;

				float ssteer = 0f;
				float accel_m = 0.2f; 
				// If turning right enlarges the angle, the target is on the left, so steer is
				// negative; it reaches full lock at 45 degrees, e.g. 30 degrees gives -0.67.
				if (s_ang > ang) {
					ssteer = -Mathf.Clamp (ang / 45f, 0, 1f);
					if (ssteer < -0.95f) {
						accel_m = 0;
					}
				} else if (s_ang < ang) {
					ssteer = Mathf.Clamp (ang / 45f, 0, 1f);
					if (ssteer > 0.95f) {
						accel_m = 0;
					}
				}
				Debug.DrawLine (ff.transform.position, ff.transform.position + ff.transform.forward * 5f);
				// One sample in 99 nudges the steering drift and the throttle; otherwise the drift
				// decays by 5% per sample.
				if (UnityEngine.Random.Range (1, 100) == 1) {
					dsteer += UnityEngine.Random.Range (-0.25f, 0.25f);
					accel_m += 0.3f;
					if (accel_m > 0.5f)
						accel_m = 0.5f;
				} else {
					dsteer *= 0.95f;
				}

				steer = Mathf.Clamp(ssteer + dsteer, -maxSteer, maxSteer);
				accel = 0.5f + accel_m;

				if (stayCounter == 40) {
					stayTime = 20;
					staySteer = Mathf.Sign (UnityEngine.Random.Range (-1f, 1f));
				}
				if (stayTime > 0) {
					stayCounter = 0;
					stayTime--;
					accel = -1;
					steer = staySteer;
				}
			}
		} else {
			// Normalises roll to 0–360; 70–110 or 250–290 degrees means the car lies on its side,
			// and deathFlag keeps Lose to one call.
			if (frame % 20 == 0 && !deathFlag) {
					float roll = transform.rotation.eulerAngles.z;
					for (; roll < 0f;roll+=360f);
					for (; roll > 360f;roll-=360f);
					if ((roll > 70f && roll < 110f) || (roll > 250f && roll < 290f)) {
							_game.Lose();
							deathFlag = true;
					}
			}
				// Steering shrinks with speed, from 1.5 at rest down to 0.5 at velSpeed/1.5; e.g.
				// velSpeed 15 at speed 5 gives 1.0.
				float step_m = 1.5f - Mathf.Clamp (GetComponent<Rigidbody> ().velocity.magnitude / velSpeed*1.5f, 0f, 1f);
				if (_game.m_rpedal > 0f) {
						accel = 1f;
				}
				// This is checked after the right pedal, so pressing both pedals means reverse.
				if (_game.m_lpedal != 0f) {
						accel = -1f;
				}
				// Without a pedal, brake stays set, so CarMove brakes while the decaying accel is
				// nonzero.
				if (Mathf.Abs(accel) != 1) {
					brake = 2;
				}
				steer = (_game.m_wheel) * step_m;
				wheelSteer.transform.localRotation = Quaternion.Euler (new Vector3 (0, WColForward [0].steerAngle * 6f, 0));
		}
		if (brake > 0) {
			brake--;
				}
		CarMove (accel, steer);
		UpdateWheels ();
				}
		if (!canMove) {
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, GetComponent<Rigidbody>().velocity.y, 0f);
		}
	}

	public void Brake()
	{
		brake = 10;
	}

	void UpdateWheels ()
	{
		int i = 0;
		foreach (WheelData d in wheels)
		{
			WheelHit hit;
			Vector3 localPos = d.wheelTransform.localPosition;
			if (d.col.GetGroundHit (out hit)) {
				// Places the mesh wheelRadius above the contact point along the car's up axis;
				// airborne wheels hang wheelOffset below their start.
				localPos.y -= Vector3.Dot (d.wheelTransform.position - hit.point, transform.up) - wheelRadius;
			} else {
				localPos.y = d.wheelStartPos.y - wheelOffset;
			}
			d.wheelTransform.localPosition = localPos;
			d.rotation = Mathf.Repeat (d.rotation + Time.deltaTime * d.col.rpm * 360f / 60f, 360f);
			if (i < 2) {
				d.wheelTransform.localRotation = Quaternion.Euler (d.rotation, d.col.steerAngle, 90);
				i++;
			} else {
				d.wheelTransform.localRotation = Quaternion.Euler (d.rotation, 0f, 90);
			}
		}
	}

	void CarMove (float accel, float steer)
	{
		foreach(WheelCollider wheelCol in WColForward)
		{
			wheelCol.steerAngle = steer*maxSteer;
		}
		// Zero accel gives a 20% brake; above velSpeed the rear wheels get a 50% brake instead of
		// new torque.
		if (accel == 0f) {
			foreach (WheelCollider wheelCol in WColBack) {
				wheelCol.brakeTorque = maxBrake*0.2f;
				motor = 0f;
			}
		} else {
			foreach (WheelCollider wheelCol in WColBack) {
				if (GetComponent<Rigidbody>().velocity.magnitude > velSpeed) {
					wheelCol.brakeTorque = maxBrake*0.5f;		
				}
				else {
					if (accel > 0f) {
						motor = 1f;
					} else {
						motor = -1f;	
					}
					// Pushing against the wheels' spin adds a 33% brake, so the car slows before
					// it reverses.
					if (wheelCol.rpm > 0f && accel < 0f) {
						wheelCol.brakeTorque = maxBrake*0.33f;
					} else if (wheelCol.rpm < 0f && accel > 0f) {
						wheelCol.brakeTorque = maxBrake*0.33f;
					} else {
						wheelCol.brakeTorque = 0f;	
					}
					wheelCol.motorTorque = accel*maxAccel;
				}
				// A pending brake overrides torque, except during a bot's stuck-reverse.
				if (brake > 0 && stayTime == 0) {
					wheelCol.brakeTorque = maxBrake*0.35f;
					wheelCol.motorTorque = 0f;
				}
			}
		}
	}
}
