/*
 * Implements a pooled pickup that gives nitro, a shield or a health reset to the player or an AI
 * car that enters its trigger. It then despawns itself and spawns an effect from "ExplosionPool".
 * A coroutine started on each spawn despawns it after lifeSeconds if nobody collects it. The
 * player's control script is found by object name at Start, and the AI script is taken from the
 * collider that touches it.
 */
using UnityEngine;
using System.Collections;

public class Pickup : MonoBehaviour {

	public bool isNitroPickup;
	public bool isShieldPickup;
    public bool isWrenchPickup;
    private GameObject LevelControl;
	private SteeringWheelPhysics playercontrolscript;
	private AICAR2 aicontrolscript;
	public Transform nitroEffect;
	public float lifeSeconds = 6.0f;
	public float _nitroTime = 5.0f;
	public float _nitroMultiple = 1.5f;
	
/// <summary>
/// The pool calls this on every spawn, so the lifetime timer restarts each time the pickup is
/// reused.
/// </summary>
void OnSpawned(){
	
	StartCoroutine(WaitToDestory());
	
	}
	
	void Start () {
	
	if(GameManager.Instance == null)
	{
	GameManager.Instance.LoadData();
	}
	
// The player script is looked up once by the object name "RacerF1". If that object is absent,
// playercontrolscript stays null.
if(GameObject.Find("RacerF1") != null){
		LevelControl = GameObject.Find("RacerF1");
		playercontrolscript = LevelControl.GetComponent<SteeringWheelPhysics>();
					}
		
		// A pickup with no type set falls back to nitro.
		if(isNitroPickup == false &&
		 isShieldPickup == false &&
		 isWrenchPickup == false){
		 
		 Debug.Log("You have not choosen a Pickup type!");
		 
		isNitroPickup = true;
		
		}
		
	}

		void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Player"){
		  // The type flags are not exclusive. Each flag that is set applies its effect and its own
		  // despawn and effect spawn.
		  if(isNitroPickup == true){
		  
		  	playercontrolscript.nitroOn = true;
				playercontrolscript._nitroTime = _nitroTime;
				playercontrolscript._nitroMultiple = _nitroMultiple;
				playercontrolscript.PlayPickupSuccess(true);
				DestoryThis();
				// The effect is placed using the pickup's position and rotation, read after the
				// despawn call.
				Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(nitroEffect, transform.position, transform.rotation);
			}
			
				if(isShieldPickup == true){
		  
				// The shield reuses _nitroTime as its duration field on the player script.
				playercontrolscript._nitroTime = _nitroTime;
				
			  	playercontrolscript.EnableShield();
				DestoryThis();
			    Transform clone2 = PoolManager.Pools["ExplosionPool"].Spawn(nitroEffect, transform.position, transform.rotation);
			}
			
			if(isWrenchPickup == true){
			DestoryThis();
			  
			  Transform clone3 = PoolManager.Pools["ExplosionPool"].Spawn(nitroEffect, transform.position, transform.rotation);
				// Sets player health to 5.0 outright rather than adding to it.
				playercontrolscript._pHealth = 5.0f;
			}
			
			}else if(other.gameObject.tag == "AICAR"){
			
			 // The AI script is taken from the touching collider on each contact, so any number of
			 // AI cars can use pickups.
			 aicontrolscript = other.GetComponent<AICAR2>();
			
  			if(isNitroPickup == true){
				aicontrolscript.nitroOn = true;
				aicontrolscript._nitroTime = _nitroTime;
				aicontrolscript._nitroMultiple = _nitroMultiple;
				aicontrolscript.PlayPickupSuccess(true);
				 DestoryThis();
				 Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(nitroEffect, transform.position, transform.rotation);
   
				}
				if(isShieldPickup == true){
				
				aicontrolscript._nitroTime = _nitroTime;
				
				  aicontrolscript.EnableShield();
				  DestoryThis();
				  Transform clone2 = PoolManager.Pools["ExplosionPool"].Spawn(nitroEffect, transform.position, transform.rotation);
				}
				
				// For AI cars, the wrench only despawns the pickup and plays the effect, with no
				// health change.
				if(isWrenchPickup == true){
				DestoryThis();
			  Transform clone3 = PoolManager.Pools["ExplosionPool"].Spawn(nitroEffect, transform.position, transform.rotation);
				}
		}
		
	}
	
		
		/// <summary>
		/// Despawns the pickup after lifeSeconds, 6 by default, unless collection happened first.
		/// </summary>
		IEnumerator WaitToDestory(){
		yield return new WaitForSeconds(lifeSeconds);
		DestoryThis();
		}
		
		
		void DestoryThis(){
			// Returns the pickup to "ExplosionPool", so pickups must be spawned from that pool.
			PoolManager.Pools["ExplosionPool"].Despawn(gameObject.transform);
		}
		
		
		void OnDespawned(){
		
		}
		
}
