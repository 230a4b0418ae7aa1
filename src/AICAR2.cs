/*
 * Drives a computer-controlled car around a chain of waypoints: each physics step it turns toward
 * the active waypoint's target point and pushes forward, with a larger push while nitro time
 * lasts. Entering the active waypoint's trigger moves it on to the next one. _nitroTime is shared:
 * FixedUpdate spends it while nitro is on, and Update spends it while the shield from EnableShield
 * is up.
 */
using UnityEngine;

public class AICAR2 : MonoBehaviour {
	public float motorSpeed;
	public float maxSteeringAngle;
	
	public float _nitroMultiple = 1.5f;
	
	public bool nitroOn;
	public float _nitroTime;
	private float newPOWER;
	
	public ParticleEmitter nitroFire;
	public ParticleEmitter nitroSmoke;
	
	bool playPickupSound;
	public AudioClip pickUpSuccessSound;
	
	public AudioSource audio1; //SFX Audio Source
	public AudioSource audio2; //Engine Audio Source
	public AudioClip engineSound;
	
	bool ShieldEnabled;
	public  Transform shield;
	
	void Start()
	{ 
		audio2.clip = engineSound;
		audio2.volume = 0.1f;
		audio2.loop = true;
		audio2.Play();
		
		
		nitroOn = false; 
		
		
		DeActivateNitroParticles();
		
		activeWayPoint = WayPoint.start;
	}
	
	//Used for AI
	private float RandXVal;
	private float RandZVal;
	public float RandomXMultiple = 0.1f; 
	//Used for AI
	
	void UpdateWithTargetPosition(ref Vector3 target) 
	{
	    	Vector3 localTarget = transform.InverseTransformPoint(target);
	    	// Atan2 of the local x and z gives the signed angle to the target from the car's
	    	// forward axis; a local target at (1, 0, 1) gives 45 degrees, which with
	    	// maxSteeringAngle 30 is clamped to a 30-degree turn this step.
	    	float targetAngle = Mathf.Atan2(localTarget.x, localTarget.z);
	
 	   		targetAngle *= Mathf.Rad2Deg;
    		targetAngle = Mathf.Clamp(targetAngle, -maxSteeringAngle, maxSteeringAngle);
 
 			transform.Rotate(0, targetAngle, 0);
	}
	
	void Update()
	{
		// While the shield is up the same timer counts down each frame, and the shield flag clears
		// once it reaches zero.
		if(ShieldEnabled)
		{
			if(_nitroTime > 0)
			{
				_nitroTime -= Time.deltaTime;
			}
			else
			{
				_nitroTime = 0;
				ShieldEnabled = false;
			}
			
		}
	}
	
	void FixedUpdate()
	{		
		Vector3 target = activeWayPoint.CalculateTargetPosition(transform.position);
	
		UpdateWithTargetPosition(ref target);
		
		float SpinOutAngle = 0;
		
		// Lerp clamps its factor of 5 to 1, so pitch is simply half the speed: 10 units per second
		// gives pitch 5.
		audio2.pitch = Mathf.Lerp (1.0f, rigidbody.velocity.magnitude / 2, 5f);
		
		if(nitroOn)
		{
			if(_nitroTime > 0)
			{
				_nitroTime -= Time.deltaTime;
				
				ActivateNitroParticles();
				
				float nitroMotorSpeed = motorSpeed * _nitroMultiple;
				
				rigidbody.AddRelativeForce(0, 0, nitroMotorSpeed);
			}
			else
			{
				_nitroTime = 0;
				_nitroMultiple = 0;
				DeActivateNitroParticles();
				nitroOn = false; 
			}
		}
		else
		{
			rigidbody.AddRelativeForce(0, 0, motorSpeed); 
		}
	}
	
	
	WayPoint activeWayPoint;
	
	
	void OnTriggerEnter(Collider other) 
	{
     	if(activeWayPoint.collider == other)
		{
			activeWayPoint = activeWayPoint.next;
		}
	}

	void ActivateNitroParticles()
	{
		nitroSmoke.emit = true;
		nitroFire.emit = true;
	}
	
	void DeActivateNitroParticles()
	{
		nitroSmoke.emit = false;
		nitroFire.emit = false;
	}
	
	public void PlayPickupSuccess(bool playPickupSound)
	{
	
		if((playPickupSound)  && (pickUpSuccessSound != null))
		{
			
			audio1.clip = pickUpSuccessSound;
			audio1.volume = 2;
			audio1.pitch = 1;
			audio1.Play();
			
			playPickupSound = false;
		}
	}
	
	public void EnableShield()
	{
		ShieldEnabled = true;
		
		Transform fireClone= PoolManager.Pools["ExplosionPool"].Spawn(shield, transform.position, transform.rotation);
		fireClone.transform.parent = transform;
	}
	
	
	
	void OnEnable()
	{
		audio1.volume = 0.15f;
		audio2.volume = 0.15f;
	}
	
	void OnDisable()
	{
		// Disabling mutes both sources; OnEnable restores 0.15, though on the first enable Start
		// runs afterwards and sets the engine to 0.1.
		audio1.volume = 0;
		audio2.volume = 0;
	}
}
