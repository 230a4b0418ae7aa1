/*
 * Follows the player car from a fixed offset: m_distanceFromTarget back along -x and m_height up.
 * It jitters by shakeAmount while the car's shakeCamera flag is set. Update looks up the object
 * named "RacerF1" every frame; Unity runs Update before LateUpdate, so LateUpdate always sees the
 * current car. The field of view narrows while the car skids and widens back when it stops.
 */
using UnityEngine;

public class TUSprintlikeCamera : MonoBehaviour {
	
	public Transform				m_target;
	public float cameraZoomAccel= 10f;
	public float					m_distanceFromTarget;
	public float			 		m_desireddistance;

	float fovFloat;

	public float					m_damping = 2.0f;
	float							defaultdistanceFromTarget;
	public float					m_lockedRotation;
	public float					m_height;
	
	SteeringWheelPhysics steeringwheelphysics;
	bool steeringwheelskidding;
	
	public bool shakeCamera = false;
	public float shakeTimer = 0;
	Vector3 originalPos; //Original position for dynamic shake
	public float shakeAmount = 0.7f; //Amount per second that it should shake.
	public float decreaseFactor = 1.0f;

	void Start () {

	}
	
	void LateUpdate ()
	{
		Vector3 newPos = m_target.position + new Vector3(-m_distanceFromTarget,0,0);
		newPos += new Vector3(0,m_height,0);

		shakeCamera = steeringwheelphysics.shakeCamera;
		Camera cam = camera;
		Debug.Log(shakeCamera);

		// While shaking, the position is randomised and LookAt is skipped, so the aim stays fixed.
		if(shakeCamera == true)
		{
			cam.transform.position = newPos + (Random.insideUnitSphere * shakeAmount);
		}
		else
		{
			cam.transform.position = newPos;
			cam.transform.LookAt ( m_target );
			shakeTimer = 1;
			steeringwheelphysics.shakeCamera = false;
		}
	}

	void CameraShake ()
	{
		Camera cam = camera;
		if (shakeTimer > 0)
		{
			cam.transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shakeTimer -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shakeTimer = 0.0f;
			cam.transform.position = originalPos;
			shakeCamera = false;
		}
	}
	
	void Update ()
	{
		steeringwheelphysics = GameObject.Find("RacerF1").GetComponent<SteeringWheelPhysics>();
		steeringwheelskidding = steeringwheelphysics.isSkidding;
		if(steeringwheelskidding == true)
		{
			// Moves cameraZoomAccel degrees per second between 50 and 65; at 10 per second, a full
			// change takes 1.5 seconds.
			camera.fieldOfView -= Time.deltaTime * cameraZoomAccel;
			if(camera.fieldOfView <= 50)
			{
				camera.fieldOfView = 50;
			}
		}
		else
		{
			camera.fieldOfView += Time.deltaTime * cameraZoomAccel;
			if(camera.fieldOfView >= 65)
			{
				camera.fieldOfView = 65;
			}
		}
	}
}
