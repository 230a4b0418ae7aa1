/*
 * Runs one race scene from intro to payout. Awake and Start load saved data, show the cinematic
 * camera and disable every car. The start button runs BeginRace, which lights four countdown
 * lights, enables the cars and starts the GameManager timer. ReachedGoal switches back to the
 * cinematic camera and starts PlayReachedGoal, which picks the prize, stops the cars and sets
 * runWinCounter so that Update counts the cash up through Scalewinnings. It then saves and loads
 * track select. PauseGame toggles Time.timeScale, so the waits and the counter both freeze while
 * paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartGame : MonoBehaviour
{
	public AudioClip coinClip;
	/// <summary>
	/// Grows by 100 per second of counting, and the coin clip plays each time it passes 10, which
	/// is about every 0.1 seconds.
	/// </summary>
	private float coinlooper;

	/// <summary>
	/// Sprite names written into publicSprite: the start banner in BeginRace and the loss banner in
	/// PlayReachedGoal.
	/// </summary>
	public string TextureStart = "driversStart_UI";
	public string TextureFinish = "outstandingFinish_UI";
	public string TextureLoss = "fatalFinish_UI";

	public GameObject starterUI;
	public GameObject publicSpriteUI;
	public GameObject startButtonUI;
	public GameObject startInfoUI;
	public GameObject EndGame01UI;
	public UILabel raceLabel;
	public UILabel medalLabel;
	public UILabel winningsLabel;
	UISprite publicSprite;
	
	UITweener tweenAlpha;
	UITweener tweenScale;
	
	public float starterWaitTime = 1;
	public UISprite spriteToModify01;
	public UISprite spriteToModify02;
	public UISprite spriteToModify03;
	public UISprite spriteToModify04;
	public UISprite trophySprite;
	public GameObject pauseButns;
	public GameObject topLeftUI;
	public Camera mapCamera;
	public  bool isPaused = false;
	public GameObject pauseUI;
	/// <summary>
	/// Set true two seconds into PlayReachedGoal. While it is true, Update calls Scalewinnings
	/// every frame, and Scalewinnings clears it once the cash passes the target.
	/// </summary>
	bool runWinCounter;
	/// <summary>
	/// Target cash for the payout: the current _pcash plus the prize for the finishing place.
	/// </summary>
	float newCashValue;
	
	/// <summary>
	/// True only from the end of the countdown until PlayReachedGoal stops the cars.
	/// </summary>
	public bool raceActive = false;

	public Camera raceCam;
	public Camera cineCam;

	AICAR2[] aiCars;
	SteeringWheelPhysics[] playerCars;
	
	void Awake ()
	{
		// Saved data is loaded only when a GameManager instance already exists.
		if(GameManager.Instance!=null)
		{
			GameManager.Instance.LoadData();
		}
		
		raceActive = false;
		pauseButns.SetActive(true);
		topLeftUI.SetActive(true);
		EndGame01UI.SetActive(false);
		startInfoUI.SetActive(true);
		
		// The four countdown lights stay hidden until BeginRace shows them one per
		// starterWaitTime.
		NGUITools.SetActive(spriteToModify01.gameObject, false);
		NGUITools.SetActive(spriteToModify02.gameObject, false);
		NGUITools.SetActive(spriteToModify03.gameObject, false);
		NGUITools.SetActive(spriteToModify04.gameObject, false);

		pauseUI.active = false;
	}
	

	void OnEnable()
	{
		audio.volume = .5f;
	}

	void Start ()
	{
		raceCam.enabled = false;
		cineCam.enabled = true;
		startButtonUI.SetActive(true);
		// Time runs again and the pause flag is cleared, so the scene starts unpaused even if time
		// was stopped before.
		Time.timeScale = 1f;
		isPaused = false;
		pauseUI.active = false;

		GameManager.Instance.ResetRace ();


		// Cached once here. BeginRace shows the start banner through these, and the loss branch of
		// PlayReachedGoal plays the tweens.
		publicSprite = publicSpriteUI.GetComponent<UISprite>();
		tweenAlpha = publicSpriteUI.GetComponent<TweenAlpha>();
		tweenScale = publicSpriteUI.GetComponent<TweenScale>();

		publicSpriteUI.active = false;

		// Every AI and player car is disabled, so nothing moves during the intro until BeginRace
		// turns them back on.
		aiCars = FindObjectsOfType(typeof(AICAR2)) as AICAR2[];
		foreach (AICAR2 car in aiCars)
		{
			car.enabled = false;
		}
		playerCars = FindObjectsOfType(typeof(SteeringWheelPhysics)) as SteeringWheelPhysics[];
		foreach (SteeringWheelPhysics car in playerCars)
		{
			car.enabled = false;
		}
	}
	
	
	void StartButtonPressed ()
	{
		startButtonUI.SetActive(false);
		startInfoUI.SetActive(false);
		
		StartCoroutine(BeginRace());
	}
	
	/// <summary>
	/// With starterWaitTime at 1, the lights appear at 1, 2, 3 and 4 seconds, and the cars and
	/// timer start at 4 seconds. The cars are searched again here, so cars created after Start are
	/// included too.
	/// </summary>
	IEnumerator BeginRace ()
	{
		raceCam.enabled = true;
		cineCam.enabled = false;

		starterUI.active = true;
		
		publicSprite.spriteName = TextureStart;
		publicSprite.MakePixelPerfect();
		publicSpriteUI.active = true;

		yield return new WaitForSeconds(starterWaitTime);
		NGUITools.SetActive(spriteToModify01.gameObject, true);
		((AudioSource)spriteToModify01.GetComponent<AudioSource>()).Play();
		yield return new WaitForSeconds(starterWaitTime);
		NGUITools.SetActive(spriteToModify02.gameObject, true);
		((AudioSource)spriteToModify02.GetComponent<AudioSource>()).Play();
		yield return new WaitForSeconds(starterWaitTime);
		NGUITools.SetActive(spriteToModify03.gameObject, true);
		((AudioSource)spriteToModify03.GetComponent<AudioSource>()).Play();
		yield return new WaitForSeconds(starterWaitTime);
		NGUITools.SetActive(spriteToModify04.gameObject, true);
		((AudioSource)spriteToModify04.GetComponent<AudioSource>()).Play();

		aiCars = FindObjectsOfType(typeof(AICAR2)) as AICAR2[];
		aiCars = FindObjectsOfType(typeof(AICAR2)) as AICAR2[];
		foreach (AICAR2 car in aiCars)
		{
			car.enabled = true;
		}
		
		playerCars = FindObjectsOfType(typeof(SteeringWheelPhysics)) as SteeringWheelPhysics[];
		foreach (SteeringWheelPhysics car in playerCars)
		{
			car.enabled = true;
		}

		GameManager.Instance.StartTimer();

		publicSpriteUI.active = false;

		raceActive = true;
	}

	public void ReturnMenu ()
	{
		// Pressed from the pause panel: time runs again, as the menus count in scaled time.
		Time.timeScale = 1f;
		// The loading scene reads loadScene to know where to go next, and the data is saved before
		// the scene changes.
		GameManager.Instance.loadScene = "MainMenu";
		GameManager.Instance.SaveData();
		Application.LoadLevel("Loading_Scene");
	}
	
	public void LoadLevel ()
	{
		
		GameManager.Instance.loadScene = "TrackSelectNew";
		GameManager.Instance.SaveData();
		Application.LoadLevel("Loading_Scene");
	}

	/// <summary>
	/// Setting timeScale to 0 also halts WaitForSeconds and every deltaTime-based movement, while
	/// the GameManager race timer is stopped and restarted separately.
	/// </summary>
	public void PauseGame ()
	{
		if (!isPaused){
		Time.timeScale = 0f;
			isPaused = true;
			pauseUI.active = true;
			GameManager.Instance.StopTimer();
		}
		else{
			Time.timeScale = 1f;
			isPaused = false;
			pauseUI.active = false;
			GameManager.Instance.RestartTimer();
		}
		
	}

	/// <summary>
	/// Hides the in-race HUD and turns off the map camera before the results panel shows.
	/// </summary>
	void DisableUI()
	{
		pauseButns.active = false;
		topLeftUI.active = false;
		mapCamera.enabled = false;
	}

	public void ReachedGoal ()
	{
		raceCam.enabled = false;
		cineCam.enabled = true;
		// Needs an Animator on cineCam whose "racefinished" bool plays the finish shot.
		Animator camAnimate = cineCam.GetComponent<Animator>();
		camAnimate.SetBool("racefinished", true);

		DisableUI();
		EndGame01UI.active = true;
		StartCoroutine (PlayReachedGoal());
	}
	
	/// <summary>
	/// Picks the medal, label and target cash from the finishing position, disables all cars, waits
	/// 2 seconds, counts the cash up for 5 seconds, pays what is left, then loads track select.
	/// </summary>
	public IEnumerator PlayReachedGoal ()
	{
		// A position of 0 is treated as fourth, so it pays 1,000 and gives no medal. Only
		// positions 1 to 4 set a prize.
		int currentPosition = GameManager.Instance.playerCurPostion;
		if (currentPosition == 0)
		{
			currentPosition = 4;
		}

		if (currentPosition == 1)
		{
			medalLabel.text="GOLD";
			trophySprite.spriteName="trophy_gold";
			// The format groups thousands with the current culture's separator, so 12000 shows as
			// 12,000.
			winningsLabel.text="$"+GameManager.Instance.trackPrize[GameManager.Instance.tracknum].ToString("#,0")+" CASH";
			// First place pays and shows the track's trackPrize entry. The other places add fixed
			// amounts.
			newCashValue = GameManager.Instance._pcash+GameManager.Instance.trackPrize[GameManager.Instance.tracknum];
		}

		if (currentPosition == 2)
		{
			medalLabel.text="SILVER";
			trophySprite.spriteName="trophy_silver";
			winningsLabel.text="$2,500 CASH";
			newCashValue = GameManager.Instance._pcash+2500;
		}

		if (currentPosition == 3)
		{
			medalLabel.text="BRONZE";
			trophySprite.spriteName="trophy_bronze";
			winningsLabel.text="$1,500 CASH";
			newCashValue = GameManager.Instance._pcash+1500;
		}

		if (currentPosition == 4)
		{
			medalLabel.text="NONE";
			trophySprite.spriteName="trophy_empty";
			winningsLabel.text="$1,000 CASH";
			newCashValue = GameManager.Instance._pcash+1000;
		}

		// With no drivers left, every label is overridden and the target equals the current cash,
		// so nothing is paid. The loss banner then fades and scales in.
		if (GameManager.Instance._pDrivers <= 0)
		{
			raceLabel.text="FAILED";
			medalLabel.text="NONE";
			winningsLabel.text="NONE";
			trophySprite.spriteName="trophy_empty";
			newCashValue = GameManager.Instance._pcash;
			publicSprite.spriteName = TextureLoss;
			publicSpriteUI.active = true;
			tweenAlpha.Reset ();
			tweenScale.Reset ();
			tweenAlpha.Toggle ();
			// Both tweens are sampled at the scale tween's current factor so the banner shows its
			// starting look at once.
			tweenScale.Sample(tweenScale.tweenFactor, false);
			tweenAlpha.Sample(tweenScale.tweenFactor, false);
			publicSprite.MakePixelPerfect();
		}
		else
		{
			raceLabel.text="COMPLETED";
		}
		
		// The cars are searched afresh and disabled so they stop where they finished.
		AICAR2[] aiCars = FindObjectsOfType(typeof(AICAR2)) as AICAR2[];
		foreach (AICAR2 car in aiCars)
		{
			car.enabled = false;
		}
		
		SteeringWheelPhysics[] playerCars = FindObjectsOfType(typeof(SteeringWheelPhysics)) as SteeringWheelPhysics[];
		foreach (SteeringWheelPhysics car in playerCars)
		{
			car.enabled = false;
		}
		
		raceActive = false;
		
		// The waits use scaled time. For example, second place with 10,000 cash has a target of
		// 12,500, which the counter reaches in about 2.5 of the 5 seconds.
		yield return new WaitForSeconds (2);
		
		runWinCounter = true;
		
		yield return new WaitForSeconds (5);
		
		// A prize above 5,000 is not counted up within the 5 seconds, so the rest is paid here.
		GameManager.Instance._pcash = newCashValue;
		GameManager.Instance.SaveData();
		EndGame01UI.active = false;
		Application.LoadLevel("TrackSelectNew");
	}
	
	/// <summary>
	/// Adds 1,000 cash per second while the cash is at or below the target. Once it passes, the
	/// cash is snapped to the target and the counter stops. The data is saved every frame while it
	/// runs.
	/// </summary>
	void Scalewinnings ()
	{
		
		if (newCashValue >= GameManager.Instance._pcash)
		{
			// At 60 frames per second this adds about 16.7 per frame.
			GameManager.Instance._pcash = GameManager.Instance._pcash + Time.deltaTime * 1000;
			coinlooper = coinlooper + 100 * Time.deltaTime;
			if(coinlooper > 10)
			{
				audio.PlayOneShot(coinClip);
				coinlooper = 0;
			}
		}
		else
		{
			GameManager.Instance._pcash = newCashValue;
			runWinCounter = false;
		}
		
		GameManager.Instance.SaveData();
	}

	void Update ()
	{
		if (runWinCounter)
		{
			Scalewinnings();
		}
	}
}
