/*
 * Saves a numbered screenshot on F9, skipping names already on disk.
 */
using UnityEngine;
using System.IO;

// this class checks of the key F9 is pressed and makes screenshots accordingly in the
// main project folder with the name: "screenshot$calculatedNumber".png
// the calculatedNumber is prevented from overwriting other screenshots or other files.
public class TakeScreenshot : MonoBehaviour {

	int screenshotCount;
	
	void Update()
	{
		if (Input.GetKeyDown("f9"))
		{
			string name;
			// The counter resets each run, so this loop walks past files from earlier runs to the
			// first free name.
			do {
				screenshotCount++;
				name = "screenshot" + screenshotCount + ".png";
			} while ( File.Exists(name) );

			Application.CaptureScreenshot(name);
		}
	}
}
