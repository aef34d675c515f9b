/*
 * Each frame, every object in lightofcar is on while m_car.curBrk exceeds 0.5 and off otherwise,
 * so they follow brake input.
 */
using UnityEngine;

public class light : MonoBehaviour {

	public GameObject[] lightofcar;
    public CarInput m_car;

	// Update is called once per frame
	void Update () {

        if (m_car.curBrk > 0.5f)
        {
            for (int i = 0; i < lightofcar.Length; i++)
            {
                lightofcar[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < lightofcar.Length; i++)
            {
                lightofcar[i].SetActive(false);
            }
        }
	}
}
