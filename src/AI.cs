/*
 * Walks a character along a graph of Waypoint nodes, starting at the nearest Node-tagged object.
 * Each frame it turns toward the current node and moves forward until within 1.5 units, then takes
 * a random neighbour from that node's list, optionally never the node it just left. Action nodes
 * and red-light traffic nodes start a coroutine that sets speed to 0 for a while, and the animator
 * switch follows speed.
 */
using UnityEngine;
using System.Collections;

public class AI : MonoBehaviour {

	public GameObject ragdoll;
	
	public GameObject[] possibleNodes;
	public GameObject curNode;
	public GameObject preNode;
	GameObject newNode;
    public bool doesAnimations = true;
	public string Action = "Idle_Combat_Shoulders";
	public string Walk = "Move_Walk225";
	public string Run = "Move_Sprint450";
    public float speed = 0.04f;
	public float damping = 6.0f;
    public bool doesActions;
    public bool dontBackTrack;
	Animator animator;
		
	void Start () {
		curNode = FindStartNode();
		animator = GetComponent<Animator>();
	}
	
	public void Update () {
		if (doesAnimations) {
			if (speed == 0)
			{
				if (Action != null)
				{
					animator.SetInteger("switch", 0);	
				}
			}
			else if (speed == 2) {
				if (Walk != null)
				{
					animator.SetInteger("switch", 1);	
				}
			}
			else if (speed >= 6) {
				if (Run != null)
				{
				}
			}
		}
		
		if (curNode != null)
		{
			Quaternion rotation = Quaternion.LookRotation(curNode.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			
			if (Vector3.Distance(curNode.transform.position, transform.position) > 1.5)
			{
				transform.Translate (Vector3.forward * speed * Time.deltaTime);		
			}
			else
			{
				if (doesActions && curNode.GetComponent<Waypoint>().actionNode) {
					StartCoroutine(DoAction());
				}
				if (curNode.GetComponent<Waypoint>().trafficNode && curNode.GetComponent<Waypoint>().redLight) {
					StartCoroutine(DoAction());
				}
				curNode = FindNewNode();	
				// FindNewNode only searches while newNode is null, so it must be cleared after
				// each arrival.
				newNode = null;
			}
		}
		if (curNode == null) {
			return;	
		}
	}
		
	public GameObject FindNewNode()
	{
		int attempts = 10;
		
		possibleNodes = curNode.GetComponent<Waypoint>().possibleNodes;
		// Ten random tries at most; if all of them land on preNode, null is returned and the
		// walker stops moving.
		while (newNode == null && attempts-- > 0)
		{
			if (possibleNodes.Length > 0)
			{
				newNode = possibleNodes[Random.Range(0, possibleNodes.Length)];
				if (dontBackTrack && newNode == preNode)
				{
					newNode = null;
				}
			}
		}
		preNode = curNode;
		return newNode;
	}

	public GameObject FindStartNode()
	{
		// With no Node-tagged objects, the walker's own object becomes its start node.
		GameObject closest = gameObject;
		GameObject[] nodes = GameObject.FindGameObjectsWithTag("Node");
		float distance = Mathf.Infinity;
		Vector3 position = transform.position; 
		
		foreach (GameObject node in nodes)
		{
			Vector3 dif = node.transform.position - position;
			float curdis = dif.sqrMagnitude;
			if (curdis < distance)
			{
				closest = node;
				distance = curdis;
			}
		}
		return closest;
	}
	
	IEnumerator DoAction ()
	{
		speed = 0;
		// Integer Range excludes the max, so the pause lasts 3 to 11 whole seconds, after which
		// speed becomes 2.
		yield return new WaitForSeconds(Random.Range(3,12));
        speed = 2;
	}
}
