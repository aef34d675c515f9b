/*
 * A trigger pickup for Player-tagged colliders: it sets time_zerno on an object named car1 if one
 * exists, and adds score outside level 3 while the player's motor is positive. Destroy waits until
 * frame end, so both can happen.
 */
using UnityEngine;

public class gFarmUroz : MonoBehaviour {
    public int score;
    
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            GameObject car1 = GameObject.Find("car1");
            if (car1 != null)
            {
                GameObject.Find("car1").GetComponent<CarController>().time_zerno = 100;
                Destroy(this.gameObject);
            }
            if ((GameObject.Find("Camera").GetComponent<gGame>().GetLevel() != 3) && 
                (GameObject.Find("Camera").GetComponent<gGame>().player.GetComponent<CarController>().motor > 0))
            {
                GameObject.Find("Camera").GetComponent<gGame>().AddScore(score);
                Destroy(this.gameObject);
            }
        }
    }
}
