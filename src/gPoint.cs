/*
 * Waypoint for bots: on Awake and on each trigger by a "Bot" collider it picks a random entry of
 * id, finds the object named by that number and uses its position, giving the bot's car the index
 * and position.
 */
using UnityEngine;

public class gPoint : MonoBehaviour {

    public int[] id;

    public Vector3 _pv = Vector3.zero;

    void Awake()
    {
        _pv = GameObject.Find(id[UnityEngine.Random.Range(0,id.Length)].ToString()).transform.position;
    }
	void OnTriggerEnter (Collider coll) {
        if (coll.tag == "Bot")
        {
            //BotName->CarControl->AiDrive->BotMain
            
            int idx = id[UnityEngine.Random.Range(0,id.Length)];

            coll.GetComponent<BotName>().car.botPoint = idx;
            coll.GetComponent<BotName>().car.botPT = GameObject.Find(idx.ToString()).transform.position;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
