/*
 * Keeps one race manager alive across scene loads, times each race, tracks lap and finish bests,
 * and stores per-track records in PlayerPrefs. Awake keeps the object alive and reads the saved
 * records, and Start waits, loads the main menu and then calibrates the tilt input. ResetRace
 * copies the selected track's records into the working best fields, and StartTimer starts the race
 * clock. Each AddLap call stamps a lap boundary and updates the best lap. When the lap count
 * reaches totalaps, CompletedRace stops the clock, writes the bests back to that track's fields,
 * saves them and loads the finish scene.
 */
using UnityEngine;
using System.Collections;
using System;


public class GameController : MonoBehaviour {
	/// <summary>
	/// Set in Awake by searching the scene and cleared in OnApplicationQuit.
	/// </summary>
	public static GameController instance;  // A static reference to our AManager instance
	private static bool verticalOrientation;
	private static bool screenCanDarken;
	/// <summary>
	/// Laps completed so far, raised by AddLap and set back to 0 by ResetRace.
	/// </summary>
	public int currentlap = 0;
	public float  finishTime = 0;
	/// <summary>
	/// A best of 0 means no record yet, and AddLap and CompletedRace replace any 0 best with the
	/// next measured time.
	/// </summary>
	public float  bestFinish = 0;
	public float  lapTime = 0;
	public float  bestLap = 0;
	/// <summary>
	/// Selects which of the ten track field sets ResetRace and CompletedRace use, from 0 to 9. Any
	/// other value matches no branch, so nothing is read or written.
	/// </summary>
	public int tracknum = 0;
	public float accelmult;
	/// <summary>
	/// startTime and stopTime bound the whole race, while nextTime and lastTime are the two latest
	/// lap-boundary stamps that BestTimer moves forward.
	/// </summary>
	DateTime startTime = DateTime.Now;
	DateTime stopTime = DateTime.Now;
	DateTime nextTime = DateTime.Now;
	DateTime lastTime = DateTime.Now;
	public int playerCurPostion = 0;
	public int playerWayPoint = 0;
	/// <summary>
	/// Best placing for the selected track, where lower is better and 4 is the default.
	/// </summary>
	public int playerFinalPosition = 0;
	public bool m_goToMainMenu = true; //For debugging purposes
	public AudioClip click;
	private bool lastlap = false;
	int bestinterval = 0;
	int newinterval = 0;

	/// <summary>
	/// A stored 0 means nothing was saved, and LoadStats turns it into 4.
	/// </summary>
	public int track01_place = 0;
	public int track02_place = 0;
	public int track03_place = 0;
	public int track04_place = 0;
	public int track05_place = 0;
	public int track06_place = 0;
	public int track07_place = 0;
	public int track08_place = 0;
	public int track09_place = 0;
	public int track10_place = 0;

	public float track01_time = 0;
	public float track02_time = 0;
	public float track03_time = 0;
	public float track04_time = 0;
	public float track05_time = 0;
	public float track06_time = 0;
	public float track07_time = 0;
	public float track08_time = 0;
	public float track09_time = 0;
	public float track10_time = 0;

	public float track01_lap = 0;
	public float track02_lap = 0;
	public float track03_lap = 0;
	public float track04_lap = 0;
	public float track05_lap = 0;
	public float track06_lap = 0;
	public float track07_lap = 0;
	public float track08_lap = 0;
	public float track09_lap = 0;
	public float track10_lap = 0;

	/// <summary>
	/// Inverse rotation captured by CalibrateAccelerometer and applied by FixAcceleration.
	/// </summary>
	public Matrix4x4 calibrationMatrix;
	public bool running = false;
	/// <summary>
	/// AddLap starts CompletedRace only when currentlap equals this value exactly.
	/// </summary>
	public int totalaps = 2; 
	
	public void Awake()
	{
		// Keeps this object and its records through every Application.LoadLevel call.
		DontDestroyOnLoad(this);
	
		instance = FindObjectOfType(typeof(GameController)) as GameController;
		
		if(instance == null)
		{
			Debug.Log("Could not locate an AManager object.You have to have exactly one AManager in the scene.");
		}
		
		// Locks the screen orientation to landscape for the entire app
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Readapts the screen brightness sleeping behaviour for the entire app
		iPhoneSettings.screenCanDarken = false;

		// Loading in Awake fills the records before Start or ResetRace reads them.
		LoadStats();

	
	}
	
	IEnumerator Start () {

		// Start runs after Awake's LoadStats, so this value replaces the one read from
		// PlayerPrefs.
		accelmult = 3;

		if (m_goToMainMenu)
		{
			// The coroutine continues on the persistent object after the load call, so calibration
			// still runs. With m_goToMainMenu false, it runs at once.
			yield return new WaitForSeconds (2f);
			Application.LoadLevel("MainMenu");
		}

		CalibrateAccelerometer();

	}


	public void LoadStats()
	{
		track01_time = PlayerPrefs.GetFloat("track01_time");
		track02_time = PlayerPrefs.GetFloat("track02_time");
		track03_time = PlayerPrefs.GetFloat("track03_time");
		track04_time = PlayerPrefs.GetFloat("track04_time");
		track05_time = PlayerPrefs.GetFloat("track05_time");
		track06_time = PlayerPrefs.GetFloat("track06_time");
		track07_time = PlayerPrefs.GetFloat("track07_time");
		track08_time = PlayerPrefs.GetFloat("track08_time");
		track09_time = PlayerPrefs.GetFloat("track09_time");
		track10_time = PlayerPrefs.GetFloat("track10_time");	

		track01_lap = PlayerPrefs.GetFloat("track01_lap");
		track02_lap = PlayerPrefs.GetFloat("track02_lap");
		track03_lap = PlayerPrefs.GetFloat("track03_lap");
		track04_lap = PlayerPrefs.GetFloat("track04_lap");
		track05_lap = PlayerPrefs.GetFloat("track05_lap");
		track06_lap = PlayerPrefs.GetFloat("track06_lap");
		track07_lap = PlayerPrefs.GetFloat("track07_lap");
		track08_lap = PlayerPrefs.GetFloat("track08_lap");
		track09_lap = PlayerPrefs.GetFloat("track09_lap");
		track10_lap = PlayerPrefs.GetFloat("track10_lap");	

		track01_place = PlayerPrefs.GetInt("track01_place");
		track02_place = PlayerPrefs.GetInt("track02_place");
		track03_place = PlayerPrefs.GetInt("track03_place");
		track04_place = PlayerPrefs.GetInt("track04_place");
		track05_place = PlayerPrefs.GetInt("track05_place");
		track06_place = PlayerPrefs.GetInt("track06_place");
		track07_place = PlayerPrefs.GetInt("track07_place");
		track08_place = PlayerPrefs.GetInt("track08_place");
		track09_place = PlayerPrefs.GetInt("track09_place");
		track10_place = PlayerPrefs.GetInt("track10_place");	

		// PlayerPrefs.GetInt returns 0 for a missing key. Only track01_place is tested, and its 0
		// is taken as "nothing saved", so all ten placings start at 4.
		if (track01_place == 0)
		{
			track01_place = 4;
			track02_place = 4;
			track03_place = 4;
			track04_place = 4;
			track05_place = 4;
			track06_place = 4;
			track07_place = 4;
			track08_place = 4;
			track09_place = 4;
			track10_place = 4;	
		}

		// A missing key reads as 0.
		accelmult = PlayerPrefs.GetFloat("accelmult");
	}

	void SaveStats()
	{
		PlayerPrefs.SetFloat("track01_time", track01_time);
		PlayerPrefs.SetFloat("track02_time", track02_time);
		PlayerPrefs.SetFloat("track03_time", track03_time);
		PlayerPrefs.SetFloat("track04_time", track04_time);
		PlayerPrefs.SetFloat("track05_time", track05_time);
		PlayerPrefs.SetFloat("track06_time", track06_time);
		PlayerPrefs.SetFloat("track07_time", track07_time);
		PlayerPrefs.SetFloat("track08_time", track08_time);
		PlayerPrefs.SetFloat("track09_time", track09_time);
		PlayerPrefs.SetFloat("track10_time", track10_time);

		PlayerPrefs.SetFloat("track01_lap", track01_lap);
		PlayerPrefs.SetFloat("track02_lap", track02_lap);
		PlayerPrefs.SetFloat("track03_lap", track03_lap);
		PlayerPrefs.SetFloat("track04_lap", track04_lap);
		PlayerPrefs.SetFloat("track05_lap", track05_lap);
		PlayerPrefs.SetFloat("track06_lap", track06_lap);
		PlayerPrefs.SetFloat("track07_lap", track07_lap);
		PlayerPrefs.SetFloat("track08_lap", track08_lap);
		PlayerPrefs.SetFloat("track09_lap", track09_lap);
		PlayerPrefs.SetFloat("track10_lap", track10_lap);

		PlayerPrefs.SetInt("track01_place", track01_place);
		PlayerPrefs.SetInt("track02_place", track02_place);
		PlayerPrefs.SetInt("track03_place", track03_place);
		PlayerPrefs.SetInt("track04_place", track04_place);
		PlayerPrefs.SetInt("track05_place", track05_place);
		PlayerPrefs.SetInt("track06_place", track06_place);
		PlayerPrefs.SetInt("track07_place", track07_place);
		PlayerPrefs.SetInt("track08_place", track08_place);
		PlayerPrefs.SetInt("track09_place", track09_place);
		PlayerPrefs.SetInt("track10_place", track10_place);


		PlayerPrefs.SetFloat("accelmult", accelmult);
	}

	public void CalibrateAccelerometer()
	{
		// One reading is taken as the neutral pose. FromToRotation turns (0,0,-1), the reading of
		// a device lying flat face up, onto that snapshot. Inverting the rotation maps later
		// readings so the calibrated pose reads as (0,0,-1). For example, a snapshot of (0,0,-1)
		// gives the identity, and FixAcceleration then returns its input unchanged.
		Vector3 accelerationSnapshot = Input.acceleration;
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1f, 1f, 1f));
		calibrationMatrix = matrix.inverse;
	}
	
	public void PlayClick()
	{
		// Plays through the GameObject's AudioSource using the legacy audio property.
		audio.clip = click;
		audio.Play();
	}
	
	public  Vector3 FixAcceleration(Vector3 accelerator)
	{
		Vector3 accel = calibrationMatrix.MultiplyVector(accelerator);
		return accel;
	}

	/// <summary>
	/// Call this at each lap-line crossing. BestTimer stamps nextTime first so that GetLapTime
	/// measures up to this moment. For example, with crossings 30 s and 62 s after StartTimer, the
	/// laps measure 30 and 32, and bestLap stays 30.
	/// </summary>
	public void AddLap()
	{
		currentlap += 1;
		BestTimer();
		lapTime = (float)GetLapTime();
		
		//Store Lap Time
		if (currentlap >= 1)
		{
			if (lapTime < bestLap || bestLap == 0)
			{
				bestLap = lapTime;
			}
		}

		// Equality means a further call after reaching totalaps does not start CompletedRace
		// again.
		if (currentlap == totalaps)
		{
			StartCoroutine(CompletedRace());
		}

	}

	//Save stats on application quit.
	void OnApplicationQuit() 
	{
		SaveStats();
		instance = null;
	}

	public IEnumerator CompletedRace()
	{
			// Freezing stopTime makes GetElapsedTimeSecs return stop minus start rather than a
			// live value.
			StopTimer();
		
			//Update the track status for tracks
			finishTime = (float)GetElapsedTimeSecs();

			if (finishTime < bestFinish || bestFinish == 0)
			{
				bestFinish = finishTime;
			}
		
		//Compare thisrun to best run.
		if (playerCurPostion < playerFinalPosition)
			playerFinalPosition = playerCurPostion;

		//Update position for proper Track 
		if (tracknum == 0)
		{
			track01_time = bestFinish;
			track01_lap = bestLap;
			track01_place = playerFinalPosition;
		}
		if (tracknum == 1)
		{
			track02_time = bestFinish;
			track02_lap = bestLap;
			track02_place = playerFinalPosition;
		}
		if (tracknum == 2)
		{
			track03_time = bestFinish;
			track03_lap = bestLap;
			track03_place = playerFinalPosition;
		}
		if (tracknum == 3)
		{
			track04_time = bestFinish;
			track04_lap = bestLap;
			track04_place = playerFinalPosition;
		}
		if (tracknum == 4)
		{
			track05_time = bestFinish;
			track05_lap = bestLap;
			track05_place = playerFinalPosition;
		}
		if (tracknum == 5)
		{
			track06_time = bestFinish;
			track06_lap = bestLap;
			track06_place = playerFinalPosition;
		}
		if (tracknum == 6)
		{
			track07_time = bestFinish;
			track07_lap = bestLap;
			track07_place = playerFinalPosition;
		}
		if (tracknum == 7)
		{
			track08_time = bestFinish;
			track08_lap = bestLap;
			track08_place = playerFinalPosition;
		}
		if (tracknum == 8)
		{
			track09_time = bestFinish;
			track09_lap = bestLap;
			track09_place = playerFinalPosition;
		}
		if (tracknum == 9)
		{
			track10_time = bestFinish;
			track10_lap = bestLap;
			track10_place = playerFinalPosition;
		}
			
			// Expects a scene object named StartGame that carries a StartGame component.
			StartGame start_script = GameObject.Find("StartGame").GetComponent<StartGame>();
			start_script.ReachedGoal();	
			// Results are written before the 3-second pause and the FinishScreen load.
			SaveStats();
			yield return new WaitForSeconds (3f);
			Application.LoadLevel("FinishScreen");
	}


	
	public void ResetRace()
	{
		//Reset when reloaded
		currentlap = 0;
		playerWayPoint = 0;
		// This value is overwritten by the branch for tracknum 0 to 9 and stays 4 only for other
		// values.
		playerFinalPosition = 4; //Initial value for later comparison.

		// Loads the selected track's records so this race's times and placing are compared against
		// them.
		if (tracknum == 0)
		{
			bestLap = track01_lap;
			bestFinish = track01_time;
			playerFinalPosition = track01_place;
		}
		if (tracknum == 1)
		{
			bestLap = track02_lap;
			bestFinish = track02_time;
			playerFinalPosition = track02_place;
		}
		if (tracknum == 2)
		{
			bestLap = track03_lap;
			bestFinish = track03_time;
			playerFinalPosition = track03_place;
		}
		if (tracknum == 3)
		{
			bestLap = track04_lap;
			bestFinish = track04_time;
			playerFinalPosition = track04_place;
		}
		if (tracknum == 4)
		{
			bestLap = track05_lap;
			bestFinish = track05_time;
			playerFinalPosition = track05_place;
		}
		if (tracknum == 5)
		{
			bestLap = track06_lap;
			bestFinish = track06_time;
			playerFinalPosition = track06_place;
		}
		if (tracknum == 6)
		{
			bestLap = track07_lap;
			bestFinish = track07_time;
			playerFinalPosition = track07_place;
		}
		if (tracknum == 7)
		{
			bestLap = track08_lap;
			bestFinish = track08_time;
			playerFinalPosition = track08_place;
		}
		if (tracknum == 8)
		{
			bestLap = track09_lap;
			bestFinish = track09_time;
			playerFinalPosition = track09_place;
		}
		if (tracknum == 9)
		{
			bestLap = track10_lap;
			bestFinish = track10_time;
			playerFinalPosition = track10_place;
		}

	}

	public void StartTimer()
	{
		// Both the race total and the first lap time are measured from this stamp.
		startTime = DateTime.Now;
		running = true;
	}
	
	public void StopTimer()
	{
		running = false;
		stopTime = DateTime.Now;
	}
	
	public void BestTimer()
	{
		// The previous boundary moves to lastTime, so the pair brackets the lap just finished.
		lastTime = nextTime;
		nextTime = DateTime.Now;
		running = true;
	}
	
	public double GetElapsedTimeSecs()
	{
		TimeSpan elapsed; 
		
		// While running, elapsed time runs to now; after StopTimer, it runs to stopTime.
		if(running){
			elapsed = (System.DateTime.Now - startTime );	
		}else{
			elapsed = (stopTime - startTime );
		}
		return elapsed.TotalSeconds;
	}
	
	public double GetLapTime()
	{
		TimeSpan elapsed;
		
		// The first lap has no earlier boundary in this race, so it is measured from the race
		// start.
		if (currentlap <= 1)
		{
			elapsed = (nextTime - startTime );	
		} 
		else 
		{
			elapsed = (nextTime - lastTime );
		}
		return elapsed.TotalSeconds;
	}

	public void addPlayerWayPoint()
	{
		// Counts passed waypoints and is set back to 0 by ResetRace.
		playerWayPoint += 1;		
	}

}
