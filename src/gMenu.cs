/*
 * Menu buttons: one opens scene 1, the other quits.
 */
using UnityEngine;

public class gMenu : MonoBehaviour {

	public void LoadLevels()
    {
        Application.LoadLevel(1);
    }
    public void AppQuit()
    {
        Application.Quit();
    }
}
