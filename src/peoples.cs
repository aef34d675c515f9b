using UnityEngine;

public class peoples : MonoBehaviour {

    Animator _a;

    int _t;
    bool anim = true;

    Transform p;

    GameObject car;

    public GameObject doll;

	// Use this for initialization
	void Start () {
        _a = GetComponent<Animator>();
        _a.speed = 1;
        _t = Random.Range(0, 10);

        p = GameObject.Find("ppoint").transform;

        car = GameObject.Find("car4");
	}
	
	// Update is called once per frame
	void Update () {
        float dist = (p.position - transform.position).magnitude;

        if (dist < 8)
        {
            if (car.GetComponent<Rigidbody>().velocity.magnitude < 1)
            {
                _a.speed = 1;

                transform.LookAt(p.position);

                Vector3 ro = transform.rotation.eulerAngles;

                transform.rotation = Quaternion.Euler(new Vector3(0, ro.y, 0));

                transform.position += 2 * transform.forward * Time.deltaTime;

                if (dist < 2.5f)
                {
                    Destroy(gameObject);
                    GameObject.Find("Camera").GetComponent<gGame>().curPP++;
                }
            }
            else
            {
                _a.speed = 0;
            }
        }
        else
        {
            _a.speed = 0;
        }
	}

    void OnCollisionEnter (Collision coll) { 
		if (coll.gameObject.tag == "Player") { 
			if (coll.rigidbody.velocity.magnitude > 5) { 
                if (doll != null)
                {
                    GameObject _d = (GameObject)Instantiate(doll, transform.position, transform.rotation);

                    GameObject.Find("Camera").GetComponent<gGame>().DeathCam(_d.transform);

                    Destroy(gameObject);
                }
			}
		}
    }
}
