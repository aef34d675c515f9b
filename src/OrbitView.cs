	/*
	 * Orbits the camera around target at a fixed distance; first-touch drag turns yaw and pitch,
	 * with pitch clamped to the limits.
	 */
	using UnityEngine;
	
	public class OrbitView : Control {
		public float distance = 10.0f;
		public Transform target;
		
		public float xSpeed;
		public float ySpeed;
		
		public float yMinLimit;
		public float yMaxLimit;
		
		private Transform tform;
		
		float x = 0.0f;
		float y = 0.0f;
		
		protected override void Start() {
			base.Start();
			ControlRect = new Rect(0, 0, Screen.width, Screen.height);
			tform = transform;
			// Starting angles come from the current rotation, so the first frame doesn't jump.
			x = tform.eulerAngles.y;
			y = tform.eulerAngles.x;
		}
		
		void LateUpdate ()
		{
			if (target)
			{
				if (hasTouches)
				{
					Touch touch = GetTouch (0);
					
					x += touch.deltaPosition.x * xSpeed * 0.02f;
					y -= touch.deltaPosition.y * ySpeed * 0.02f;
				}
				y = ClampAngle (y, yMinLimit, yMaxLimit);
				
				Quaternion rotation = Quaternion.Euler (y, x, 0);
				Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
				
				transform.rotation = rotation;
				transform.position = position;
			}
		}
		
		float ClampAngle (float angle, float min, float max)
		{
			// Wraps by one turn before clamping, e.g. 350 becomes −10.
			if (Mathf.Abs (angle) > 180f)
			{
				angle -= 360f * Mathf.Sign (angle);
			}

	        return Mathf.Clamp(angle, min, max);
		}
	}
