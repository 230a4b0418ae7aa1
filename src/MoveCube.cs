using UnityEngine;

/// <summary>
/// Moves this object from calibrated device tilt each frame.
/// </summary>
public class MoveCube : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// figure out the raw accleration
		Vector3 accel  = Input.acceleration;
		// now fix it and make it better using the values
		// we established during calibration (see CalibrateAccelerometer)
		Vector3 fixedAccel = GameController.instance.FixAcceleration(accel);
		
		// The acceleration for the forward direction is when the device is tilted
		// so use the Y acceleration for our forward direction
		
		float accelerationZ = -fixedAccel.y;
		
		// Speed it up 10X because the measured tilting forces are pretty weak
		accelerationZ *= 10f;
		// don't go too fast
		
		accelerationZ = Mathf.Clamp(accelerationZ, -10, 10);
		// The acceleration for the side-to-side directoin is when the device is rolled
		// use the X acceleration ( can use the raw accleration instead of fixedAccel)
		float accelerationX = fixedAccel.x;
		
		// Speed it up ten times because the measured tilting forces are pretty weak
		accelerationX *= 10f;
		
		// don't go to fast
		accelerationX = Mathf.Clamp(accelerationX, -10, 10);
		// update our position in the forward direction
		
		transform.Translate(accelerationZ, 0, accelerationX);
		// NOW fix the vertical component to be at zero, so it won't
		//  in or out of the floor at a possibly unexpected rate
		float verticalHeight = transform.localPosition.y;
		
		// Lerp from 0 with t = 0.5 halves x and z each frame, pulling the object back toward the
		// origin; a position of 8 becomes 4, then 2, and so on.
		transform.localPosition = new Vector3( Mathf.Lerp(0, transform.localPosition.x, 0.5f) , verticalHeight , Mathf.Lerp(0, transform.localPosition.z, 0.5f));
		
	}
}
