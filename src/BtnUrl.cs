/*
 * Passes the given URL string to Unity for the system to open.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour
{
	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}
}
