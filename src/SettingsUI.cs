/*
 * Draws a settings screen with immediate-mode GUI. A slider writes the accelerometer multiplier,
 * kept between 2 and 4, straight into GameController on every GUI pass. One button stores a tilt
 * calibration and leaves for "MainMenu", and the other button just returns to "MainMenu".
 */
using UnityEngine;

public class SettingsUI : MonoBehaviour {
	
	
	public GUIStyle goldGuiStyle; // GUI texture  
	

void OnGUI(){
		
		float accelmult = GameController.instance.accelmult ;
		accelmult = GUI.HorizontalSlider (new Rect(180, 125, 130, 30), accelmult, 2f, 4f);
		GameController.instance.accelmult = accelmult;
		 
		 // Both buttons have empty text, so their look comes entirely from goldGuiStyle.
		 if   (GUI.Button (new Rect (135, 180, 220, 60),   string.Empty, goldGuiStyle) )  {

		GameController.instance.PlayClick();
		CalibrateAccelerometer();
		
		}
	 if   (GUI.Button (new Rect (30, 270, 130, 40),   string.Empty, goldGuiStyle) )   {

       GameController.instance.PlayClick();
        Application.LoadLevel ("MainMenu");
    } 
		
    }
	
	 static void  CalibrateAccelerometer ()
    {
		// figure out the current accelerometer quaternion
		Vector3 accel = Input.acceleration;
		// Rotation from the flat, face-up gravity direction to the current reading. Its inverse,
		// stored on GameController, cancels the angle at which the device is held.
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1f), accel);
			// and get its matrix
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1));
		GameController.instance.calibrationMatrix = matrix.inverse;
		
		// return to main menu
		Application.LoadLevel ("MainMenu");
		
	}
}
