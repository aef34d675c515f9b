/*
 * Marks a node of the walker graph and, unless manual, fills its neighbour list at Awake by
 * raycasting along its local axes. A Node-tagged hit within searchRange goes into a fixed slot:
 * forward 0, back 1, right 2, left 3, and with VertNode up 4 and down 5. Slots past the array's
 * length are skipped, so the size set in the Inspector caps the stored directions, and the node's
 * renderer is hidden.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {

	/// <summary>
	/// AI picks randomly from these; a ray that misses leaves that slot's Inspector value in place.
	/// </summary>
	public GameObject[] possibleNodes;
	public bool manual;
	public bool actionNode;
	public bool VertNode;
	public bool trafficNode;
	public GameObject trafficLight;
	/// <summary>
	/// AI pauses a walker that arrives at a traffic node while this is true.
	/// </summary>
	public bool redLight;
    public float searchRange = 10;
    public bool noCollisions = true;

	void TrafficLightCheck()
	{
	}
	void Awake () {
		gameObject.GetComponent<Renderer>().enabled = false;
		if (trafficNode)
		{
			InvokeRepeating("TrafficLightCheck",1f, 5f);
		}
		if (!manual) {
			Vector3 dir = transform.TransformDirection(Vector3.forward);
			Vector3 dirs = transform.TransformDirection(Vector3.right);
			Vector3 vert = transform.TransformDirection(Vector3.up);
			
			RaycastHit hit = new RaycastHit();
			
			// The ray stops at the first collider, so anything between two nodes blocks the link.
			if (Physics.Raycast(transform.position, dir, out hit, searchRange)) {
				if (hit.transform.gameObject.tag == "Node") {
					Debug.DrawLine(transform.position, hit.point, Color.red);
					if (possibleNodes.Length > 0) {
						possibleNodes[0] = hit.transform.gameObject;
					}	
				}
			}
			if (Physics.Raycast(transform.position, -dir, out hit, searchRange)) {
				if (hit.transform.gameObject.tag == "Node") {
					Debug.DrawLine(transform.position, hit.point, Color.red);
					if (possibleNodes.Length > 1) {
						possibleNodes[1] = hit.transform.gameObject;
					}	
				}
			}
			
			if (Physics.Raycast(transform.position, dirs, out hit, searchRange)) {
				if (hit.transform.gameObject.tag == "Node") {
					Debug.DrawLine(transform.position, hit.point, Color.red);
					if (possibleNodes.Length > 2) {
						possibleNodes[2] = hit.transform.gameObject;
					}	
				}
			}
			if (Physics.Raycast(transform.position, -dirs, out hit, searchRange)) {
				if (hit.transform.gameObject.tag == "Node") {
					Debug.DrawLine(transform.position, hit.point, Color.red);
					if (possibleNodes.Length > 3) {
						possibleNodes[3] = hit.transform.gameObject;
					}	
				}
			}
			if (VertNode) {
				if (Physics.Raycast(transform.position, vert, out hit, searchRange)) {
					if (hit.transform.gameObject.tag == "Node") {
						Debug.DrawLine(transform.position, hit.point, Color.red);
						if (possibleNodes.Length > 4) {
							possibleNodes[4] = hit.transform.gameObject;
						}	
					}
				}
				if (Physics.Raycast(transform.position, -vert, out hit, searchRange)) {
					if (hit.transform.gameObject.tag == "Node") {
						Debug.DrawLine(transform.position, hit.point, Color.red);
						if (possibleNodes.Length > 5) {
							possibleNodes[5] = hit.transform.gameObject;
						}	
					}
				}			
			}
		}
		if (!noCollisions) {
			GetComponent<Rigidbody>().detectCollisions = false;
		}
	}
}
