/*
 * Passenger figure that walks to the "ppoint" object and counts itself as boarded, or is knocked
 * down by the player's car.
 */
using UnityEngine;

public class peoples : MonoBehaviour {

    Animator animator;

    int _t;
    bool anim = true;

    Transform boardingPoint;

    GameObject car;

    public GameObject doll;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        animator.speed = 1;
        _t = Random.Range(0, 10);

        boardingPoint = GameObject.Find("ppoint").transform;

        car = GameObject.Find("car4");
	}
	
	// Update is called once per frame
	void Update () {
        float dist = (boardingPoint.position - transform.position).magnitude;

        // It moves only within 8 units of the point while car4's speed is under 1; otherwise the
        // animator is paused.
        if (dist < 8)
        {
            if (car.GetComponent<Rigidbody>().velocity.magnitude < 1)
            {
                animator.speed = 1;

                transform.LookAt(boardingPoint.position);

                Vector3 angles = transform.rotation.eulerAngles;

                // Keeping only the yaw stops LookAt from tilting the figure; it then walks 2 units
                // per second.
                transform.rotation = Quaternion.Euler(new Vector3(0, angles.y, 0));

                transform.position += 2 * transform.forward * Time.deltaTime;

                if (dist < 2.5f)
                {
                    Destroy(gameObject);
                    // Reaching within 2.5 units adds one to curPP on the gGame attached to
                    // "Camera".
                    GameObject.Find("Camera").GetComponent<gGame>().curPP++;
                }
            }
            else
            {
                animator.speed = 0;
            }
        }
        else
        {
            animator.speed = 0;
        }
	}

    void OnCollisionEnter (Collision coll) { 
		if (coll.gameObject.tag == "Player") { 
			// A "Player" hit faster than 5 swaps the figure for the doll and hands it to DeathCam,
			// which acts only on its first call.
			if (coll.rigidbody.velocity.magnitude > 5) { 
                if (doll != null)
                {
                    GameObject body = (GameObject)Instantiate(doll, transform.position, transform.rotation);

                    GameObject.Find("Camera").GetComponent<gGame>().DeathCam(body.transform);

                    Destroy(gameObject);
                }
			}
		}
    }
}
