/*
 * Draws the dashboard on every GUI pass from the VehicleControl on the same object: a tachometer
 * face, a needle turned by engine RPM, a gear label and the speed rounded down. All positions use
 * an 800x600 layout scaled by screen height, inside one group shifted slightly upward.
 */
using UnityEngine;

public class VehicleGUI : MonoBehaviour {

	public Texture2D arrow;
	public Texture2D tachoMeter;
	public GUISkin TachometerSkin;
	private int gear;
	public Texture2D shiftGUI;
	public Texture2D barShiftGUI;
	private float needleAngle = -150f;
    
		

	private void OnGUI()
	{
		VehicleControl vehicle = transform.GetComponent<VehicleControl>();
		
		gear = vehicle.currentGear;
		// Maps RPM to a needle angle. For example, 3000 RPM gives 3000/20-175 = -25 degrees, and
		// the 90 degree limit is reached at 5300 RPM.
		needleAngle = ((vehicle.motorRPM/20f)-175f);

		needleAngle = Mathf.Clamp(needleAngle, -180f, 90f);
		GUI.color = new Color(1f,1f,1f, 0.5f);

		float fGUIScale = Screen.height/600f;

		GUI.BeginGroup(new Rect(0f, -28f * fGUIScale, 800f * fGUIScale, 600f * fGUIScale));
		GUI.Label(new Rect(16f * fGUIScale, 16f * fGUIScale, fGUIScale * 250f, fGUIScale * 250f), tachoMeter);
		// The rotation applies to everything drawn until GUI.matrix is restored, so saving it here
		// keeps the turn to the needle only.
		Matrix4x4 savedMatrix= GUI.matrix;
		Vector2 pivot = new Vector2(141f * fGUIScale, 141f * fGUIScale);

		GUIUtility.RotateAroundPivot(needleAngle, pivot);
		Rect needleRect = new Rect(16f * fGUIScale, 16f * fGUIScale, 250f * fGUIScale, 250f * fGUIScale);

		GUI.DrawTexture(needleRect, arrow);
		GUI.matrix = savedMatrix;

		GUI.skin = TachometerSkin;
		// When moving, a positive gear shows in green and any other gear shows R. At speed 1 or
		// below, N shows whatever the gear is.
		if(gear > 0 && vehicle.speed > 1f){
			GUI.color = Color.green;

			GUI.Label(new Rect(175f * fGUIScale, 185 * fGUIScale, 250f * fGUIScale, 250f * fGUIScale), string.Empty + gear);

		}else{
			if(vehicle.speed > 1f){
				GUI.color = Color.red;
				GUI.Label(new Rect(175f * fGUIScale, 185 * fGUIScale, 250f * fGUIScale, 250f * fGUIScale), "R");

			}else{
				GUI.Label(new Rect(175f * fGUIScale, 185 * fGUIScale, 250f * fGUIScale, 250f * fGUIScale), "N");
			}
		}
		GUI.skin.label.fontSize = (int)(25f*fGUIScale);

		GUI.color = new Color(0f,0f,0f,.5f);
		// The dim 000 is drawn in the same rect under the yellow speed as a backdrop.
		GUI.Label(new Rect(110f*fGUIScale, 110f * fGUIScale, 100f * fGUIScale, 35f * fGUIScale),"000");
		GUI.color = Color.yellow;
		GUI.Label(new Rect(110f*fGUIScale, 110f * fGUIScale, 100f * fGUIScale, 35f * fGUIScale), ""+(int)vehicle.speed+"");
		GUI.skin.label.fontSize = (int)(15f*fGUIScale);
		GUI.Label(new Rect(120f * fGUIScale, 150f * fGUIScale, 100f * fGUIScale, 30f * fGUIScale), "KM/H");

		GUI.EndGroup();

	}
}
