/*
 * Each frame, turns every object in lightofcar on when m_car.curBrk exceeds 0.5 and off otherwise.
 */
using UnityEngine;

public class lightcar : MonoBehaviour {
	public GameObject[]  lightofcar;
	public CarInput m_car;

	void Start () {
	
	}
	

	void Update () {

		// A value of exactly 0.5 counts as off.
		if(m_car.curBrk>0.5f){
			for(int i = 0; i<lightofcar.Length;i++){
				lightofcar[i].SetActive(true);
			}
		}else{
			for(int i = 0; i<lightofcar.Length;i++){
				lightofcar[i].SetActive(false);
			}
		}
	}
}
