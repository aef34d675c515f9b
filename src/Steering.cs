/*
 * Empty component with no start or per-frame behaviour.
 */
using UnityEngine;

public class Steering : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
