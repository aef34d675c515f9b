/*
 * Holds a bot id and the CarController taken from the parent at start.
 */
using UnityEngine;

public class BotName : MonoBehaviour {
	public int botId;
	public CarController car;
	void Start () {
		car = transform.parent.GetComponent<CarController>();
	}
}
