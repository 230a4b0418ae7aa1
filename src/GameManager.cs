/*
 * Holds the player's saved progress and the state of the race in progress, behind one instance
 * that is found or created on first use. LoadData and SaveData move the same set of fields to and
 * from PlayerPrefs under fixed key names, and Start loads them once. During a race, ResetRace
 * seeds the best-lap, best-time and place fields from the selected track's record, and StartTimer
 * marks the start. Each AddLap measures a lap, and the lap that makes currentlap equal totalaps
 * calls CompleteRace, which stores the records, saves, and after a delay hands control to the
 * scene's StartGame. The price, stat and upgrade tables are parallel arrays with one entry per car
 * (20), and the track tables have one entry per track (10).
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Manages game state.
/// </summary>
public class GameManager : MonoBehaviour {
	
	// the single instance of type GameManager
	private static GameManager instance;
	// if true, then don't show ads
	public bool adsDisabled;
	private static bool verticalOrientation;
	private static bool screenCanDarken;
	
	// amount of driver salaries
	
	public float driverCost = 10000;
	/// <summary>
	/// _pDrivers, _pcash and _credits are persisted under keys equal to their names; ResetData sets
	/// them to 3, 50000 and 420.
	/// </summary>
	public float _pDrivers;
	public float _pcash;
	public float _credits;
	public bool soundOff;
	public bool musicOff;
	
	/// <summary>
	/// One int per car, persisted as _carsUnlocked0 to _carsUnlocked19, and ResetData sets entries
	/// to 0. Its length of 20 matches the fixed 0..19 loops in LoadData and SaveData and the length
	/// of the four Bought arrays.
	/// </summary>
	public int[] _carsUnlocked = new int[20];
	// string to say how much cars cost
	public string[] carCostAmounts = {
		"8000",
		"20000",
		"50000",
		"60000",
		"75000",
		"80000",
		"160",
		"450",
		"600",
		"650",
		"800",
		"800",
		"1000",
		"1000",
		"2000",
		"5500",
		"5750",
		"7500",
		"7500",
		"7500",
	};
	// string to say how much driver costs
	public string[] driverCostAmounts = {
		"4000",
		"4000",
		"5000",
		"7500",
		"8000",
		"8000",
		"8000",
		"8000",
		"8000",
		"8000",
		"8000",
		"10000",
		"10000",
		"10000",
		"10000",
		"10000",
		"10000",
		"10000",
		"10000",
		"10000",
	};
	// string to say how much speed upgrade costs
	public string[] speedCostAmounts = {
		"500",
		"600",
		"700",
		"750",
		"800",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
	};
	// string to say how much corner upgrade costs
	public string[] cornerCostAmounts = {
		"500",
		"600",
		"700",
		"750",
		"800",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
	};
	// string to say how much acceleration upgrade costs
	public string[] accelCostAmounts = {
		"500",
		"600",
		"700",
		"750",
		"800",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
	};
	// string to say how much break upgrade costs
	public string[] brakeCostAmounts = {
		"500",
		"600",
		"700",
		"750",
		"800",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		"1000",
		};
	// string to say track name
	public string[] trackName = { 
		"MONTE-CARLO",
		"SWEDEN",
		"GUANAJUATO", 
		"PORTUGAL",
		"ARGENTINA",
		"ACROPOLIS",
		"ITALIA", 
		"FINLAND",
		"DEUTSCHLAND",
		"AUSTRALIA",
	};
	// string to say track length
	public string[] trackLength = {
		"2.5KM",
		"2.8KM",
		"3.2KM", 
		"3.7KM",
		"2.3KM",
		"3.2KM",
		"2.9KM", 
		"2.3KM",
		"3.1KM",
		"3.4KM",
	};
	// track prize money
	public float[] trackPrize = { 
		5000,
		5000,
		5000,
		7500,
		7500,
		8500,
		10000, 
		10000,
		11000,
		12000,
	};
	// break base AI array of stats
	public float[] breakArray = { 
		1.1f,
		1.3f, 
		2.0f, 
		2.0f, 
		2.1f, 
		2.2f,
		2.0f,
		2.2f, 
		2.4f,
		2.6f,
		2.6f, 
		2.8f, 
		2.8f, 
		3.2f,
		3.4f, 
		3.4f, 
		3.4f, 
		3.4f,
		3.4f,
		3.4f,
		};
	// corner base AI array of stats
	public float[] cornerArray = { 
		1.8f, 
		2.1f,
		2.0f,
		2.0f,
		2.2f,
		2.4f,
		2.3f,
		2.2f,
		2.4f,
		2.6f,
		2.6f, 
		2.8f, 
		2.8f, 
		2.6f,
		2.9f, 
		2.9f, 
		2.9f, 
		2.9f, 
		2.9f,
		2.9f,
		};
	// accel base AI array of stats
	public float[] accelArray = { 
		1.6f, 
		1.8f,
		2.0f, 
		2.0f,
		2.1f,
		2.2f,
		2.0f,
		2.2f, 
		2.4f,
		2.6f,
		2.6f, 
		2.8f, 
		2.8f, 
		3.2f, 
		3.6f, 
		3.6f, 
		3.6f, 
		3.6f, 
		3.6f,
		3.6f,
		};
	// speed base AI array of stats
	public float[] speedArray = { 
		1.2f, 
		1.4f,
		1.4f, 
		1.6f, 
		2.1f, 
		2.2f, 
		2.0f, 
		2.2f, 
		2.4f,
		2.6f,
		2.6f, 
		2.8f, 
		2.8f, 
		3.1f, 
		3.2f, 
		3.2f, 
		3.2f, 
		3.2f, 
		3.2f, 
		3.2f,
		};
		
	// break bought upgrade array
	public float[] breakUpgadeAmount = {  
		.1f, 
		.3f, 
		.5f, 
		.6f, 
		.7f, 
		.9f, 
		1f, 
		1.1f,
		1.2f, 
		1.4f,
		1.6f,
		1.8f,
		2f,
		2.2f,
		2.6f,
		2.6f,
		2.6f,
		2.6f,
		2.6f,
		2.6f
		};
		
	// corner bought upgrade array	
	public float[] cornerUpgadeAmount = { 
		.1f, 
		.3f, 
		.5f, 
		.6f, 
		.7f, 
		1f, 
		1.3f, 
		1.6f,
		1.8f,
		2f,
		2.1f,
		2.4f,
		2.6f,
		2.9f,
		3.1f,
		3.1f,
		3.1f,
		3.1f,
		3.1f,
		3.1f
		};
		
	// accel bought upgrade array	
	public float[] accelUpgadeAmount = { 
		.1f,
		.2f,
		.3f, 
		.5f, 
		.7f, 
		.9f, 
		1f, 
		1.1f, 
		1.2f, 
		1.4f,
		1.6f, 
		1.8f,
		2f, 
		2.2f, 
		2.4f, 
		2.4f, 
		2.4f, 
		2.4f,
		2.4f,
		2.5f
		};
		
	// speed bought upgrade array	
	public float[] speedUpgadeAmount = {  
		.1f, 
		.3f, 
		.5f, 
		.6f, 
		.7f, 
		.9f, 
		1f, 
		1.1f, 
		1.3f, 
		1.6f, 
		1.9f, 
		2f, 
		2.2f, 
		
		2.5f, 
		2.8f, 
		2.8f, 
		2.8f, 
		2.8f,
		2.8f,
		2.8f
		};
		/// <summary>
		/// Persisted as _carIndex; LoadData restores it and ResetData leaves it as it is.
		/// </summary>
		public int _carIndex;
		/// <summary>
		/// Persisted together with playerXP; ResetData sets both to 1.
		/// </summary>
		public int playerLevel;
		public int playerXP;
		// the amount bought in the iap scene
		public string itemPurchase;
		public int UpgradeItemCount;
		public float[] maxxp = {   45,45,65,75,90,110,120,130,140,150,160,170,180,190,200,210,220,230,240,
		250,260,270,280,290,300,310,320,330,340,350,365,375,385,390,400,410,420,430,440,450,460,470,480,
		490,500,510,520,530,540,550,560,570,580,590,600,610,620,630,640,650,660};
		
		// total upgrade bought
		public float[] breakBought = new float[20];
	
	
		public float breakVal;
		// total upgrade bought
		public float[] cornerBought = new float[20];
	
	
		public float cornerVal;
		// total upgrade bought
		public float[] accelBought = new float[20];
	
	
		public float accelVal;
		// total upgrade bought
		public float[] speedBought = new float[20];
	
	
		public float speedVal;
		
		// count laps
		public int currentlap;
		// total race finish time
		public float finishTime;
		// best finish for the current track
		public float bestFinish;
		
		private bool lastlap;
		/// <summary>
		/// AddLap finishes the race on the call that makes currentlap equal this value, so with 4
		/// the fourth AddLap after ResetRace calls CompleteRace.
		/// </summary>
		public int totalaps = 4;
		// single lap time
		public float lapTime;
		private int bestinterval;
		private int newinterval;
		
		/// <summary>
		/// Best lap in seconds for the current track. A value of 0 means no record, and AddLap
		/// replaces it when a new lap is shorter or the value is 0.
		/// </summary>
		public float bestLap;
		public bool m_goToMainMenu = true;
		/// <summary>
		/// Timer timestamps: startTime is the race start, stopTime the moment StopTimer ran,
		/// nextTime the latest lap crossing and lastTime the one before it. All four begin at the
		/// time the component is constructed.
		/// </summary>
		private System.DateTime startTime = System.DateTime.Now;
		private System.DateTime stopTime = System.DateTime.Now;
		private System.DateTime nextTime = System.DateTime.Now;
		public System.DateTime lastTime = System.DateTime.Now;
		
		/// <summary>
		/// Selects which track's record fields ResetRace and CompleteRace use; only values 0 to 9
		/// match a track, and it is persisted as tracknum.
		/// </summary>
		public int tracknum; // current selected track
		
		// track best places
		public int track01_place;
		public int track02_place;
		public int track03_place;
		public int track04_place;
		public int track05_place;
		public int track06_place;
		public int track07_place;
		public int track08_place;
		public int track09_place;
		public int track10_place;
		
		// track best times
		public float track01_time;
		public float track02_time;
		public float track03_time;
		public float track04_time;
		public float track05_time;
		public float track06_time;
		public float track07_time;
		public float track08_time;
		public float track09_time;
		public float track10_time;
		
		// track best laps
		public float track01_lap;
		public float track02_lap;
		public float track03_lap;
		public float track04_lap;
		public float track05_lap;
		public float track06_lap;
		public float track07_lap;
		public float track08_lap;
		public float track09_lap;
		public float track10_lap;

	
		public int TitleIndex;

		/// <summary>
		/// Nothing here sets it from input: ResetData and CompleteRace copy it from
		/// GameController.instance right before SaveData, and LoadData restores it.
		/// </summary>
		public float accelmult; 

		/// <summary>
		/// CompleteRace copies this into playerFinalPosition at the finish, and ResetRace sets
		/// playerFinalPosition to the stored place for the track, or 4.
		/// </summary>
		public int playerCurPostion; 
		/// <summary>
		/// Counted up by addPlayerWayPoint and zeroed by ResetRace.
		/// </summary>
		public int playerWayPoint; 
		public int playerFinalPosition;

		public bool nitroOn;
		public UnityEngine.AudioClip click;
		
		public string loadScene;
		
		/// <summary>
		/// Set by CalibrateAccelerometer. Until then it is the all-zero default struct, so
		/// FixAcceleration returns Vector3.zero.
		/// </summary>
		public Matrix4x4 calibrationMatrix;
		/// <summary>
		/// Count read in Start from the camera's carModel array, and it bounds the ResetData loop.
		/// It stays 0, leaving that loop empty, when MainCamera(3D) is absent, and it must not
		/// exceed 20, the length of the per-car arrays.
		/// </summary>
		private int carModels;
		/// <summary>
		/// True while the timer runs: GetElapsedTimeSecs then reads live time, and otherwise the
		/// frozen stopTime.
		/// </summary>
		public bool running;
		public string statusString = " ";
		
		// Leaderboard Ids
		string leaderBoardId0 = "rc.track.00";
		string leaderBoardId1 = "rc.track.01";
		string leaderBoardId2 = "rc.track.02";
		string leaderBoardId3 = "rc.track.03";
		string leaderBoardId4 = "rc.track.04";
		string leaderBoardId5 = "rc.track.05";
		string leaderBoardId6 = "rc.track.06";
		string leaderBoardId7 = "rc.track.07";
		string leaderBoardId8 = "rc.track.08";
		string leaderBoardId9 = "rc.track.09";
	
		// Achievement ids
		string TEST_ACHIEVEMENT_1_ID = "rcfirstcar";
		string TEST_ACHIEVEMENT_2_ID = "rcfirstrace";
	
	/// <summary>
    /// Instance of the game manager class
    /// </summary>
    public static GameManager Instance {
		// Returns the cached instance, else the first GameManager found in the loaded scenes, else
		// a new GameObject named GameManager with one added. A newly created one has no saved data
		// until Unity runs its Start, which calls LoadData before its first Update.
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			if (instance == null) {
				GameObject gm = new GameObject("GameManager");
				instance =  gm.AddComponent<GameManager>();
			}
			return instance;
		}
	}
		
	
	/// <summary>
    /// Cleanup instance reference to GameManager object on destroy
    /// </summary>
	void OnApplicationQuit() {
		// Drops the static reference when the application quits, so Instance holds nothing from
		// the ending session.
		instance = null;
	}
	
	void Start(){
		// Reads the car count only when an object named MainCamera(3D) exists, and that object
		// must carry a MainCameraAnimControls component. The count is taken before LoadData so
		// ResetData can use it later.
		if(GameObject.Find("MainCamera(3D)") != null){
			carModels = GameObject.Find("MainCamera(3D)").GetComponent<MainCameraAnimControls>().carModel.Length;
		}
		LoadData();
		
	}
	
	void Update () {
	}
	
	// load saved player prefs
   public void LoadData(){
   		// Keys are the field name plus the index, such as speedBought7 for car 7. The bound 19
   		// must match the 20-entry arrays and the loop in SaveData. A key never written reads as 0.
   		for(int i=0; i<=19; i++){
			_carsUnlocked[i] = PlayerPrefs.GetInt("_carsUnlocked" + i);
			breakBought[i] = PlayerPrefs.GetFloat("breakBought" + i);
			cornerBought[i] = PlayerPrefs.GetFloat("cornerBought" + i);
			accelBought[i] = PlayerPrefs.GetFloat("accelBought" + i);
			speedBought[i] = PlayerPrefs.GetFloat("speedBought" + i);
		}
		loadScene = PlayerPrefs.GetString("loadScene");
		_pDrivers = PlayerPrefs.GetFloat("_pDrivers");
		_pcash = PlayerPrefs.GetFloat("_pcash");
		_credits = PlayerPrefs.GetFloat("_credits");
		_carIndex = PlayerPrefs.GetInt("_carIndex");
		tracknum = PlayerPrefs.GetInt("tracknum");
		track01_time = PlayerPrefs.GetFloat("track01_time");
		playerLevel = PlayerPrefs.GetInt("playerLevel");
		playerXP = PlayerPrefs.GetInt("playerXP");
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
		
		accelmult = PlayerPrefs.GetFloat("accelmult");	
		
	}
	// save playerprefs	
	public void SaveData(){
		// Writes the same keys LoadData reads. A key renamed or added here must change there too,
		// or its value is lost on the next load.
		for(int i=0; i<=19; i++){
			PlayerPrefs.SetInt("_carsUnlocked" + i, _carsUnlocked[i]);
			PlayerPrefs.SetFloat("breakBought" + i, breakBought[i]);
			PlayerPrefs.SetFloat("cornerBought" + i, cornerBought[i]);
			PlayerPrefs.SetFloat("accelBought" + i, accelBought[i]);
			PlayerPrefs.SetFloat("speedBought" + i, speedBought[i]);
		}
		PlayerPrefs.SetString("loadScene", loadScene);	
		PlayerPrefs.SetFloat("_pDrivers", _pDrivers);	
		PlayerPrefs.SetFloat("_pcash", _pcash);
		PlayerPrefs.SetFloat("_credits", _credits);
		PlayerPrefs.SetInt("_carIndex", _carIndex);
		PlayerPrefs.SetInt("tracknum", tracknum);
		PlayerPrefs.SetInt("playerLevel", playerLevel);
		PlayerPrefs.SetInt("playerXP", playerXP);
		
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
	
	// show leader boards
	public void ShowLeaderboard(){
		UnityEngine.Debug.Log ("This will only send when in iOS on device");
	}
	
	// player preference reset
	public void ResetData(){
    	// Only the first carModels cars are cleared, so entries past that count keep their values.
    	Debug.Log("resetting " + carModels + " cars");
    	for(int i = 0; i < carModels; i ++){
   		_carsUnlocked[i] = 0;
   		breakBought[i] = 0f;
		cornerBought[i] = 0f;
		accelBought[i] = 0f;
		speedBought[i] = 0f;
    	}
   		
   		
   		// Starting balances for a fresh profile: 3, 50000 and 420.
   		_pDrivers = 3;
   		_pcash = 50000;
   		_credits = 420;
		
		playerLevel = 1;
		playerXP = 1;
   		// A time or lap of 0 counts as no record, since AddLap and CompleteRace replace 0 with the
   		// first measured value.
   		track01_time = 0.0f;
		track02_time = 0.0f;
		track03_time = 0.0f;
		track04_time = 0.0f;
		track05_time = 0.0f;
		track06_time = 0.0f;
		track07_time = 0.0f;
		track08_time = 0.0f;
		track09_time = 0.0f;
		track10_time = 0.0f;
		
		track01_lap = 0.0f;
		track02_lap = 0.0f;
		track03_lap = 0.0f;
		track04_lap = 0.0f;
		track05_lap = 0.0f;
		track06_lap = 0.0f;
		track07_lap = 0.0f;
		track08_lap = 0.0f;
		track09_lap = 0.0f;
		track10_lap = 0.0f;
		
		// 4 is the default place, the same value ResetRace keeps when tracknum matches no track.
		track01_place = 4;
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
		
  		// Saves at once, so the reset survives a restart even if no race follows.
		// The sensitivity is the controller's, and the controller reads the cleared records back.
		accelmult = GameController.instance.accelmult;
  		SaveData();	
		GameController.instance.LoadStats();
		
	}
	
	// receive input from accelerometer and turn it into gravity
	public void CalibrateAccelerometer() { 
		// Builds the rotation that turns the vector (0,0,-1) into the current reading and stores
		// its inverse. For example, if gravity reads (0,-1,0) at calibration, that same reading
		// later passes through FixAcceleration as (0,0,-1), so later readings are relative to the
		// pose held at calibration.
		Vector3 accel = Input.acceleration; 
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0, 0, -1), accel); 
		//create identity matrix ... rotate our matrix to match up with down vec 
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1)); 
		//get the inverse of the matrix 
		calibrationMatrix = matrix.inverse; 
	} 
	 
	public Vector3 FixAcceleration(Vector3 accelerator) { 
		// Applies the stored inverse rotation; the input's length is kept because the matrix has
		// unit scale.
		Vector3 accel = calibrationMatrix.MultiplyVector(accelerator); 
		return accel; 
	} 
	
	// add lap eachtime player completes lap
	public void AddLap(){
		// The increment comes first because GetLapTime picks its start point from currentlap: lap
		// 1 is measured from startTime, and later laps from the previous crossing.
		currentlap ++;
							
		// BestTimer shifts nextTime into lastTime and stamps now. Example: StartTimer at 0 s and a
		// first AddLap at 60 s give 60. A second AddLap at 115 s gives 115 - 60 = 55, which
		// becomes bestLap if the old value was 0 or longer.
		BestTimer();
		lapTime = (float)GetLapTime();
		
		if(currentlap >= 1){
			if(lapTime < bestLap || bestLap == 0){
				bestLap = lapTime;
			}
			// refresh UILabel display
			if(GameObject.Find("UILabel(CurrentLap)")){
				GameObject g = GameObject.Find("UILabel(CurrentLap)");
				g.SendMessage("UpdateDisplay");
			}
			// refresh UILabel display
			if(GameObject.Find("UILabel(BestTime)")){
				GameObject g = GameObject.Find("UILabel(BestTime)");
				g.SendMessage("UpdateDisplay");
			}
		}
		// The test is equality, so a call that moves currentlap past totalaps does not finish the
		// race again.
		if(currentlap == totalaps){
			CompleteRace();
		}
	}
	
	// complete race script
	public void CompleteRace(){
		// Stopping first makes GetElapsedTimeSecs return the frozen stopTime - startTime, the
		// whole race from StartTimer to this call.
		StopTimer();
		finishTime = (float)GetElapsedTimeSecs();
		
		// ResetRace seeded bestFinish from the stored record. A value of 0 means none, so the
		// first finish becomes the record.
		if(finishTime < bestFinish || bestFinish == 0){
				bestFinish = finishTime;
			}
		
		// The place stored below is this race's position even when it is worse than the stored
		// one, while the time and lap are the best values.
		playerFinalPosition = playerCurPostion;
		// Only tracknum 0 to 9 writes a record. For any other value the track fields stay
		// unchanged, but SaveData still runs.
		if(tracknum == 0){
			track01_time = bestFinish;
			track01_lap = bestLap;
			track01_place = playerFinalPosition;
		}
		if(tracknum == 1){
			track02_time = bestFinish;
			track02_lap = bestLap;
			track02_place = playerFinalPosition;
		}
		if(tracknum == 2){
			track03_time = bestFinish;
			track03_lap = bestLap;
			track03_place = playerFinalPosition;
		}
		if(tracknum == 3){
			track04_time = bestFinish;
			track04_lap = bestLap;
			track04_place = playerFinalPosition;
		}
		if(tracknum == 4){
			track05_time = bestFinish;
			track05_lap = bestLap;
			track05_place = playerFinalPosition;
		}
		if(tracknum == 5){
			track06_time = bestFinish;
			track06_lap = bestLap;
			track06_place = playerFinalPosition;
		}
		if(tracknum == 6){
			track07_time = bestFinish;
			track07_lap = bestLap;
			track07_place = playerFinalPosition;
		}
		if(tracknum == 7){
			track08_time = bestFinish;
			track08_lap = bestLap;
			track08_place = playerFinalPosition;
		}
		if(tracknum == 8){
			track09_time = bestFinish;
			track09_lap = bestLap;
			track09_place = playerFinalPosition;
		}
		if(tracknum == 9){
			track10_time = bestFinish;
			track10_lap = bestLap;
			track10_place = playerFinalPosition;
		}
		// The sensitivity is the controller's, and the controller reads the saved records back.
		accelmult = GameController.instance.accelmult;
		SaveData();
		GameController.instance.LoadStats();
		// The coroutine runs on this component, so it stops if this object is deactivated or
		// destroyed during the delay.
		StartCoroutine(ReachedGoal());
	}
	
	// coroutine to start reached goal script
	IEnumerator ReachedGoal() {
		// The StartGame component is looked up before the wait, so the scene must hold a
		// GameStarter object carrying one, or this throws before the delay.
		StartGame start_script = GameObject.Find("GameStarter").GetComponent<StartGame>();
		// A 1.5-second pause runs before StartGame.ReachedGoal.
		yield return new WaitForSeconds(1.5f);
		start_script.ReachedGoal();
	}
	
	// reset race
	public void ResetRace(){
		// Clears the lap and waypoint counters and loads the selected track's record into bestLap,
		// bestFinish and playerFinalPosition, so AddLap and CompleteRace compare against it. The
		// timer is left alone: StartTimer must still mark the start, or the first lap is measured
		// from the older startTime.
		currentlap = 0;
		playerWayPoint = 0;
		// This 4 stays only when tracknum is outside 0 to 9.
		playerFinalPosition = 4;
		if(tracknum == 0){ 
			 bestLap = track01_lap;
			 bestFinish = track01_time;
			 playerFinalPosition = track01_place;
		}
		if(tracknum == 1){ 
			 bestLap = track02_lap;
			 bestFinish = track02_time;
			 playerFinalPosition = track02_place;
		}
		if(tracknum == 2){ 
			 bestLap = track03_lap;
			 bestFinish = track03_time;
			 playerFinalPosition = track03_place;
		}
		if(tracknum == 3){ 
			 bestLap = track04_lap;
			 bestFinish = track04_time;
			 playerFinalPosition = track04_place;
		}
		if(tracknum == 4){ 
			 bestLap = track05_lap;
			 bestFinish = track05_time;
			 playerFinalPosition = track05_place;
		}
		if(tracknum == 5){ 
			 bestLap = track06_lap;
			 bestFinish = track06_time;
			 playerFinalPosition = track06_place;
		}
		if(tracknum == 6){ 
			 bestLap = track07_lap;
			 bestFinish = track07_time;
			 playerFinalPosition = track07_place;
		}
		if(tracknum == 7){ 
			 bestLap = track08_lap;
			 bestFinish = track08_time;
			 playerFinalPosition = track08_place;
		}
		if(tracknum == 8){ 
			 bestLap = track09_lap;
			 bestFinish = track09_time;
			 playerFinalPosition = track09_place;
		}
		if(tracknum == 9){ 
			 bestLap = track10_lap;
			 bestFinish = track10_time;
			 playerFinalPosition = track10_place;
		}
	}
	
	
	// start timer
	public void StartTimer()
    {
        // GetElapsedTimeSecs and the first GetLapTime both measure from this stamp.
        startTime = DateTime.Now;
        running = true;
    }
    // stops timer
    public void StopTimer()
    {
        running = false;
        stopTime = DateTime.Now;
    }
    // restart timer
    public void RestartTimer()
    {
        // Moves startTime forward by the paused span so elapsed time resumes where it stopped.
        // Example: stopped at 30 s elapsed and restarted 10 s later, startTime moves 10 s later
        // and GetElapsedTimeSecs again reads 30.
        startTime += DateTime.Now - stopTime;
        running = true;
    }
    // gets best timer
    public void BestTimer()
    {
        // Records a lap crossing: the previous crossing moves into lastTime and now goes into
        // nextTime. It also sets running, which a StopTimer before it would have cleared.
        lastTime = nextTime;
        nextTime = DateTime.Now;
        running = true;
    }
    // get elapsed time in seconds
	public double GetElapsedTimeSecs()
    {
        TimeSpan span;
        // While running, elapsed time is live; after StopTimer it is frozen at stopTime.
        if (running) span = DateTime.Now - startTime;
        else span = stopTime - startTime;

        return span.TotalSeconds;
    }
    // get elapsed time in seconds of lap
	public double GetLapTime()
    {
        TimeSpan span;
        // Laps 0 and 1 are measured from the race start and later laps from the previous crossing.
        // BestTimer must have stamped nextTime just before, as AddLap does.
        if (currentlap <= 1) {
        	span = nextTime - startTime;
        }
        else {
        	span = nextTime - lastTime;
        }

        return span.TotalSeconds;
    }
    // add on player way point value
    public void addPlayerWayPoint(){
    	// Counted here one step at a time; ResetRace sets it back to 0.
    	playerWayPoint ++;
    }
    
    
}
