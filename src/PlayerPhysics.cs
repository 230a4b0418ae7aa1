/*
 * Each physics step, scales the accelerometer by GameController's multiplier, passes it through
 * GameController's calibration, and clamps x and y to [-1, 1]. It then pushes the rigidbody with a
 * relative force and plays a sound when an axis reaches a limit.
 */
using UnityEngine;

public class PlayerPhysics : MonoBehaviour {

public int speed;

public AudioClip sound;
	
public AudioClip sound2;
	
public AudioClip sound3;
	
public AudioClip sound4;
	
private Matrix4x4 calibrationMatrix;

	void Start () {
	
	// Puts the center of mass at the local origin and sets a fixed, mass-scaled inertia, so
	// rotation response follows the body's mass.
	rigidbody.centerOfMass = new Vector3( 0, 0, 0); 
        rigidbody.inertiaTensorRotation = Quaternion.identity; 
        rigidbody.inertiaTensor =  new Vector3( 1, 1, 2 ) * rigidbody.mass;
	
	}
	
	void FixedUpdate () {
	
		// scale it up because of limited accelerometer sensor
		
		float accelMult = GameController.instance.accelmult;
		
		Vector3 accel = Input.acceleration * accelMult;
		// Applies calibration and basic low-pass filtering
		
		Vector3 accelerate = GameController.instance.FixAcceleration(accel);
		
		//using the x axys of the calibrated 3d accelerometer
		accelerate.x = Mathf. Clamp(accelerate.x, -1f, 1f);
		
		// Device x tilt drives local Z, and device y tilt drives local X with its sign flipped.
		float moveZ = accelerate.x*speed;//simple!
		
		accelerate.y = Mathf. Clamp(accelerate.y, -1f,1f);
		
		float moveX = (-accelerate.y *speed);
		
		rigidbody.AddRelativeForce(moveX,0,moveZ); // apply the movement
		
		// Exact equality holds only when the clamp has cut a value. For example, x = 1.7 becomes 1
		// and plays sound2, but x = 0.99 plays nothing.
		if(accelerate.x == -1f){
				if (!audio.isPlaying){
				audio.clip = sound;
				
				audio.Play();
				}
			}
			
			if(accelerate.x == 1f){
		if (!audio.isPlaying){
				audio.clip = sound2;
				
				audio.Play();
				}
			} 
			
			if(accelerate.y == -1f){
				if (!audio.isPlaying){
				audio.clip = sound3;
				
				audio.Play();
				}
			}
			
			if(accelerate.y == 1f){
		if (!audio.isPlaying){
				audio.clip = sound4;
				
				audio.Play();
				}
			}
	
	}
}
