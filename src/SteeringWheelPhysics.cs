/*
 * Drives the player car and handles its effects, damage and deaths. Steering comes in as a raw
 * angle through UpdateFromGUI, or as a direction through UpdateFromGUI_Vector, which
 * UpdateDrivingAI turns into an angle. Each frame Drive turns the front wheels and yaws the body
 * by the distance travelled. It then pushes the car forward, scaled by nitro and by the surface
 * that OnCollisionStay reports. Skid marks, smoke and squeal show past skidMinAngle. Hits from AI
 * cars lower _pHealth until DriverDeathSequence removes a driver and then either respawns the car
 * or ends the race through GameManager. Both outcomes end with a timed shield.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class SteeringWheelPhysics : MonoBehaviour
{
	
	/// <summary>
	/// Force per second: Drive multiplies it by Time.deltaTime before AddForce.
	/// </summary>
	public float POWER = 5000;
	float m_SteeringAngleDegs;
	public float STEERING_SENSITIVITY= 0.4f;
	bool bWasAcceleratingLastFrame;
	Vector3 lastPos;
	/// <summary>
	/// Thrust continues this many seconds after the player lets go. Because timeOfLetUp starts at
	/// -100 and elapsed time is never negative, the default of -1 gives no coasting thrust.
	/// </summary>
	public float AccelAfterLetUp_Seconds = -1.0f;
	/// <summary>
	/// Used as the wheelbase in the turning formula in Drive. It comes from the capsule collider's
	/// height when there is one.
	/// </summary>
	float carLength=1.0f;
	float timeOfLetUp = -100.0f;
	
	bool m_bGo=false;
	Vector3 m_desiredDirection;
	
	/// <summary>
	/// Hits are absorbed while this is 0 or more. Starting at 5, six hits take it to -1, and the
	/// seventh hit starts DriverDeathSequence.
	/// </summary>
	public float _pHealth =5;
	
	public bool shakeCamera = false;
	public GameObject SkidLB;
	public GameObject SkidRB;
	Vector3 skidleftPosition;
	Vector3 skidrightPosition;
	public ParticleEmitter tireSmoke1;
	public ParticleEmitter grassParticle;
	public ParticleEmitter nitroFire;
	public ParticleEmitter nitroSmoke;
	bool canTireSmoke;
	public float skidMinAngle = 5;
	public AudioSource audio1;
	public AudioSource audio2;
	public AudioSource audio3;
	public AudioClip engineSound;
	public List<AudioClip> collisionSound;
	public List<AudioClip> crashSound;
	public List<AudioClip> tireSqeal;
	float skidtimer = 0;

	bool playPickupSound;
	public List<AudioClip> pickUpSuccessSound;
	public AudioClip nitroSuccessSound;
	
	/// <summary>
	/// Blocks collision damage. Update clears it once _nitroTime runs out, so the shield and nitro
	/// share one countdown.
	/// </summary>
	bool ShieldEnabled = false;
	
	public float wheelRotateSpeed = 5;
	/// <summary>
	/// Every object in the scene tagged FrontWheel, found once in Start.
	/// </summary>
	GameObject[] gos = null;
	float currentTireRot;

	public Transform successpack;
	public Transform failurepack;
	public Transform shield;
	
	public bool nitroOn = false;
	public float _nitroTime;
	/// <summary>
	/// Drive sets this to 0 when nitro runs out.
	/// </summary>
	public float _nitroMultiple = 1.5f;
	public int deathDelay = 1;
	float newPOWER;
	
	GameObject forceFieldBase;
	UILabel driverLabel;
	GameObject DriverLabelObject;


	AssignVehicleSkin PCarSkinScript;
	GameObject PlayerCarObject;
	UISprite healthSprite;
	GameObject healthSpriteObject;
	/// <summary>
	/// While this is true, Drive does nothing; it stays set for the length of the death sequence.
	/// </summary>
	bool disableTransmission;

	public bool isSkidding;
	public Transform camTransform;
	Vector3 originalPos;

	void Start ()
	{
		isSkidding = false;
		shakeCamera = false;
		if(GameObject.Find("Label(Drivers)") != null )
		{
			DriverLabelObject = GameObject.Find ("Label(Drivers)");
			driverLabel = DriverLabelObject.GetComponent<UILabel>();
			driverLabel.text = "x" + GameManager.Instance._pDrivers.ToString ();
		}
		
		if(GameObject.Find("CarSelect") != null )
		{
			PlayerCarObject = GameObject.Find ("CarSelect");
			PCarSkinScript = PlayerCarObject.GetComponent<AssignVehicleSkin>();
		}

		_pHealth = 5;
		

		skidtimer = 0;
		audio2.clip = engineSound;
		audio2.volume = .1f;
		audio2.loop = true;
		audio2.Play();
	
		nitroOn = false;
		canTireSmoke = false;
		skidleftPosition = SkidLB.transform.localPosition;
		skidrightPosition = SkidRB.transform.localPosition;
		// The skid marks are moved far below the car and hidden until the first skid.
		SkidLB.transform.localPosition = new Vector3(0,-15,0);
		SkidRB.transform.localPosition = new Vector3(0,-15,0);
		SkidLB.renderer.enabled = false;
		SkidRB.renderer.enabled = false;
		tireSmoke1.emit = false;
		grassParticle.emit = false;
		DeActivateNitroParticles();
		
		CapsuleCollider cc = GetComponent<CapsuleCollider>();
		if (cc)
			carLength = cc.height;
		lastPos = transform.position;
		
		bool bWasAcceleratingLastFrame = false;
		
		m_bGo = false;
		m_SteeringAngleDegs=0;
		
		if(gos==null)
		{
			gos = GameObject.FindGameObjectsWithTag("FrontWheel");
		}
	}
	
	void Update()
	{
		Drive ();
		// The shield lasts while _nitroTime stays above 0. When nitro is also on, Drive decrements
		// the same value, so both drain it.
		if(ShieldEnabled){
			if(_nitroTime > 0){
				_nitroTime -= Time.deltaTime;
			}
			else{
				_nitroTime = 0;
				ShieldEnabled = false;
			}
			
		}
		
		if(shakeCamera == true)
		{
			CameraShakeTimer ();
		}
	}

	/// <summary>
	/// A hit sets shake to 1, so the shake lasts 1 / decreaseFactor seconds: 1 second at the
	/// default.
	/// </summary>
	public float shake = 0.7f; //How long the object should shake for.
	public float shakeAmount = 0.7f; //Amount per second that it should shake.
	public float decreaseFactor = 1.0f;
	
	void CameraShakeTimer ()
	{
		if (shake > 0)
		{
			shake -= Time.deltaTime * decreaseFactor; //Subtract until it's shaken for long enough
		}
		else
		{
			shake = 0.0f; //Avoid going into negatives
			shakeCamera = false; //Set to false to stop shaking.
		}
	}

	/// <summary>
	/// The direction becomes a steering angle right away. When bGo is false, UpdateDrivingAI
	/// returns early and the last angle stays.
	/// </summary>
	public void UpdateFromGUI_Vector( Vector3 desiredDirection, bool bGo, float timeElap )
	{
		m_bGo = bGo;
		m_desiredDirection = desiredDirection;
		UpdateDrivingAI();
	}

	public void UpdateFromGUI( float steeringAngleDegs, bool accelerate, float timeElap)
	{
		m_SteeringAngleDegs = steeringAngleDegs;
		m_bGo = accelerate;
	}
	
	
	void Drive ()
	{
		if(!disableTransmission)
		{
			// Apply Steering
			float steerAngle = m_SteeringAngleDegs ;
			
			bool b = ShouldAccelerate () ;

			float elapsedTime = Time.deltaTime;
			
			// For example, a steering input of 20 degrees times -0.4 gives -8 degrees, which is
			// past the default skidMinAngle of 5, so the car skids.
			float Angle = steerAngle * -STEERING_SENSITIVITY;
			
			
			float SteeringAngleRads = (Angle) * Mathf.Deg2Rad;
			
			// Spin the tires
			currentTireRot += 5;
			if(currentTireRot >360)
				currentTireRot = 0;
			
			
			if((Angle >  skidMinAngle) || (Angle < -skidMinAngle ))
			{
				isSkidding = true;
				SkidLB.transform.localPosition = skidleftPosition;
				SkidRB.transform.localPosition = skidrightPosition;
				SkidLB.renderer.enabled = true;
				SkidRB.renderer.enabled = true;
				if(canTireSmoke == true)
				{
					tireSmoke1.emit = true;
				}
				
					skidtimer = skidtimer +=  Time.deltaTime;
				
					// The squeal repeats at most every 0.35 seconds of continuous skidding, and
					// only while audio1 is free.
					if(skidtimer > 0.35f && !audio1.isPlaying)
					{
						PlaySkidSound();
						skidtimer = 0;
					}
			}
			else
			{
				isSkidding = false;
				SkidLB.transform.localPosition = new Vector3(0,-0.5f,0);
				SkidRB.transform.localPosition = new Vector3(0,-0.5f,0);
				tireSmoke1.emit = false;
					// A new wait starts every frame without skidding. After 1 second the marks are
					// hidden unless the car is skidding again.
					StartCoroutine(DisableSkids(1));
				skidtimer = 0;
			}
			
			
			Vector3 forward = transform.forward;
			forward.y = 0;
			// Each wheel gets Angle as its yaw, and forward ends up as the last wheel's flat
			// forward, so the force follows the steered wheels. With no wheels found, the body's
			// forward is used.
			foreach (GameObject go in gos)
			{
				go.transform.localEulerAngles = new Vector3( go.transform.localEulerAngles.x, Angle, 0.0f );
				forward = go.transform.forward;
				forward.y = 0;
			}
			
			
			bool bAccelerate = false;
			
			float TimeSinceLastAccel = Time.time - timeOfLetUp;
			if (TimeSinceLastAccel < AccelAfterLetUp_Seconds)
			{
				bAccelerate = true;
			}
			
			if (b)
			{
				Vector3 newPos = transform.position;
				Vector3 offset = newPos - lastPos;
				
				// On the first frame of accelerating, lastPos is out of date, so the distance is
				// estimated from velocity times the frame time.
				if (bWasAcceleratingLastFrame==false)
				{
					offset = rigidbody.velocity * elapsedTime;
				}
				
				bWasAcceleratingLastFrame = true;
				lastPos = newPos;
				
				
				float distance = offset.magnitude;
				// Yaw equals distance divided by length times the sine of the steering angle. For
				// example, 2 units moved with a length of 4 at -8 degrees gives 0.5 × -0.139 =
				// -0.07 rad, which is about -4 degrees.
				float angleMoved = (distance / carLength) * (Mathf.Sin(SteeringAngleRads));
				float angleDeg = angleMoved * Mathf.Rad2Deg;
				
				Vector3 R=new Vector3(0,angleDeg,0);
				
				transform.Rotate(R);
				
				
				bAccelerate = true;
				
				float counterForce = 0;
				
				// Lerp clamps t to 1, so the pitch is simply half the speed; a speed of 20 gives a
				// pitch of 10.
				audio2.pitch = Mathf.Lerp (1, rigidbody.velocity.magnitude/2, 5);
			}
			else
			{
				if (bWasAcceleratingLastFrame)
				{
					// remember when we let go...
					timeOfLetUp = Time.time;
				}
				
				bWasAcceleratingLastFrame = false;
			}
			
			
			// Off the road (canTireSmoke false) the power is halved. With POWER 5000 and a
			// multiple of 1.5, nitro gives 7,500 on the road and 3,750 on grass, and without nitro
			// grass gives 2,500.
			if(bAccelerate)
			{
				if(nitroOn){
					if(_nitroTime > 0){
						_nitroTime -= Time.deltaTime;
						ActivateNitroParticles();
						PlayNitroSoundFX();
						newPOWER = POWER * _nitroMultiple; 
						if(canTireSmoke == false){
							newPOWER = POWER * _nitroMultiple * 0.5f;
						}
						else{
							newPOWER = POWER * _nitroMultiple;
						}	
					}
					else{
						// When nitro runs out, the multiple is zeroed, the particles stop and
						// nitroOn is cleared.
						_nitroTime = 0;
						_nitroMultiple = 0;
						DeActivateNitroParticles();
						nitroOn = false;
					}
					
					
				}
				else{
					newPOWER = POWER;
					if(canTireSmoke == false){
						newPOWER = POWER * 0.5f;
					}
					else{
						newPOWER = POWER;
					}		

				}
				
				rigidbody.AddForce(forward * newPOWER * elapsedTime); 
				
			}
		}
	}
	
	void UpdateDrivingAI()
	{
		if(m_bGo == false)
			return;
		
		Vector3 tv = transform.forward;


		// Heading in the XZ plane; 0 points along +z.
		float TransformAngleRads = Mathf.Atan2( tv.x, tv.z );

		float diffAngle;

		{
			float AIAngleRads = Mathf.Atan2( m_desiredDirection.x, m_desiredDirection.z ); 
			diffAngle = AIAngleRads - TransformAngleRads;
			// Wraps the difference into a half turn. For example, a desired heading of 170 degrees
			// while facing -170 degrees gives 340; 360 is added to the facing, so the difference
			// becomes -20 degrees.
			if( Mathf.Abs( diffAngle ) > Mathf.PI )
			{
				// need to resolve...
				if ( diffAngle > 0 )
				{
					TransformAngleRads += 2 * Mathf.PI;
				}
				else
				{
					AIAngleRads += 2 * Mathf.PI;
				}
				
				diffAngle = AIAngleRads - TransformAngleRads;
				
			}
			
		}

		// A stays in -1 to 1. STEERING_SENSITIVITY must not be 1; at 0.4, maxAngle is 0.75π, or
		// 135 degrees. For example, a difference of -20 degrees gives A of about 0.111, so
		// newAngle is 15 degrees, which Drive scales to -6 degrees.
		float SteeringAnglerRads = diffAngle * -1.0f;
		float A = SteeringAnglerRads / Mathf.PI;

		const float c = Mathf.PI * 0.45f;

		float maxAngle = c / ( 1.0f - STEERING_SENSITIVITY );	// we are dividing radians by radians so no conversion is necc.
		float newAngle = A * maxAngle;
		if ( newAngle > maxAngle )
		{
			newAngle = maxAngle;
		}
		
		if ( newAngle < -maxAngle )
		{
			newAngle = -maxAngle;
		}

		float newAngleDeg=newAngle * Mathf.Rad2Deg;
		
		m_SteeringAngleDegs = newAngleDeg;
	}
	
	
	bool ShouldAccelerate()
	{
		return m_bGo;
	}
	

	
	
	IEnumerator DisableSkids(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		
		// The marks stay shown when the car skids again before the wait ends.
		SkidLB.renderer.enabled = isSkidding;
		SkidRB.renderer.enabled = isSkidding;
	}
	
	void ActivateNitroParticles()
	{
		nitroSmoke.emit = true;
		nitroFire.emit = true;
		tireSmoke1.emit = false;
	}
	void DeActivateNitroParticles()
	{
		nitroSmoke.emit = false;
		nitroFire.emit = false;
	}
	
	void PlaySkidSound()
	{
		// The int Range excludes the maximum, so each clip is equally likely. An empty list makes
		// the index fail.
		audio1.clip = tireSqeal [UnityEngine.Random.Range(0, tireSqeal.Count)];
		audio1.volume = 2;
		audio1.Play();
	}
	

	void PlayCollisionSound()
	{
		
		audio3.clip = collisionSound [UnityEngine.Random.Range(0, collisionSound.Count)];
		audio3.volume = 2;
		audio3.Play();
	}
	void PlayExplodeSound()
	{
		audio3.clip = crashSound [UnityEngine.Random.Range(0, crashSound.Count)];
		audio3.volume = 2;
		audio3.Play();
	}
	
	void PlayNitroSoundFX()
	{
		// Shares audio1 with the skid squeal, so the nitro sound only starts when neither is
		// playing.
		if(nitroOn && !audio1.isPlaying)
		{
			audio1.clip = nitroSuccessSound;
			audio1.pitch = 1;
			audio1.volume = 2;
			audio1.Play();
			playPickupSound = false;
		}
	}
	
	public void PlayPickupSuccess ( bool playPickupSound)
	{
		if(playPickupSound && pickUpSuccessSound != null)
		{
			audio1.clip = pickUpSuccessSound [Random.Range(0, pickUpSuccessSound.Count)];
			audio1.pitch = 1;
			audio1.volume = 2;
			audio1.Play();
			playPickupSound = false;
		}
	}
	
	
	void OnCollisionEnter (Collision collision) 
	{
		 
		ContactPoint contact = collision.contacts[0];

		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 position = contact.point;
		// Only objects tagged AICAR cause damage, and only while no shield is up.
		if (collision.gameObject.tag == "AICAR" && ShieldEnabled != true)
		{
			
			shakeCamera = true;
			shake = 1;
			if(_pHealth >= 0)
			{
				// The pooled hit effect is parented to the car so it moves with it.
				Transform clonedExplosion = PoolManager.Pools["ExplosionPool"].Spawn(successpack, position, Quaternion.identity);
				clonedExplosion.transform.parent = transform;
				PlayCollisionSound();
				_pHealth--;
			}
			else if(_pHealth < 0)
			{
				
				StartCoroutine(DriverDeathSequence());
			}
		}
	}
	
	IEnumerator DriverDeathSequence()
	{
		// The car is hidden and Drive is stopped. The driver count drops but never goes below 0,
		// and the status text goes to TU_StatusUI.
		Transform clonedExplosion = PoolManager.Pools["ExplosionPool"].Spawn(failurepack, transform.position, transform.rotation);
		PlayExplodeSound();
		disableTransmission = true;
		
		Transform tempTransform = transform;
		
		Renderer[] renderers =  GetComponentsInChildren<Renderer>();
		foreach(Renderer r in renderers)
		{
			r.enabled = false;
		}

		if (GameManager.Instance._pDrivers > 0)
		{
			GameManager.Instance._pDrivers -= 1; 
		}
		else
		{
			GameManager.Instance._pDrivers = 0;
		}
		driverLabel.text = "x" + GameManager.Instance._pDrivers.ToString ();
		_pHealth = 5;
		GameManager.Instance.statusString = "YOUR DRIVER \nWAS KILLED !!!";
		
		
		// When the last driver is lost, the message shows for 5 seconds. The player is then put in
		// fourth place and the race ends through CompleteRace.
		if (GameManager.Instance._pDrivers == 0)
		{
			
			GameManager.Instance.statusString = "ALL YOUR CREW \nIS DEAD !!!";
			yield return new WaitForSeconds (5);
			GameManager.Instance.statusString =" ";
			GameManager.Instance.playerCurPostion = 4;
			
			GameManager.Instance.CompleteRace ();
		}
		else
		{
			yield return new WaitForSeconds (deathDelay);
			GameManager.Instance.statusString =" ";
			transform.position=tempTransform.position;
			transform.rotation=tempTransform.rotation;
			disableTransmission=false;
			
			
			foreach(Renderer r in renderers)
			{
				r.enabled = true;
			}
			PCarSkinScript.SwapCar("forward");
		}
		
		// Gives 5 seconds of shield after the death, counted down in Update.
		_nitroTime = 5;
		EnableShield();
	}
	
	void OnCollisionStay (Collision other)
	{
		// Checked for every contact point on every physics step. Grass stops the tire smoke,
		// halves the power and restarts the skid-hide wait, while road surfaces allow smoke again.
		foreach (ContactPoint contact in other.contacts)
		{
			if(other.gameObject.tag == "GrassSurface")
			{
				grassParticle.emit = true;
				canTireSmoke = false;
				StartCoroutine(DisableSkids(1));
			}
			
			if(other.gameObject.tag == "RoadSurface")
			{
				grassParticle.emit = false;
				canTireSmoke = true;
			}
		}
	}
	
	
	public void EnableShield()
	{
		ShieldEnabled = true;
		Transform forceShield = PoolManager.Pools["ExplosionPool"].Spawn(shield, transform.position, transform.rotation);
		forceShield.transform.parent = transform;
	}
	
	
	/// <summary>
	/// StartGame disables this component before and after the race, which silences these sources.
	/// </summary>
	void OnDisable()
	{
		audio1.volume = 0f;
		audio2.volume = 0f;
	}
}
