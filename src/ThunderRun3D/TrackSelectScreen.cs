/*
 * Shows the result and unlock state of each track and starts a race. Awake loads saved data
 * through GameManager.Instance and hooks ten buttons. Start finds the camera controls and calls
 * UpdateTracks, which paints each button from its stored place: trophy, corner tint, NEW tag,
 * background sprite and whether it takes input. A track is playable only when it is the first one
 * or the previous track's place is 1. Pressing a playable track with a positive _pDrivers stores
 * the scene name and zero-based track number, saves, and loads Loading_Scene; otherwise
 * ActivateConfirmDriver is called on the camera controls.
 */
using UnityEngine;

namespace ThunderRun3D
{
	public class TrackSelectScreen : MonoBehaviour
	{
		private void Awake()
		{
			// Loading happens in Awake, before anything reads the place fields; UpdateTracks,
			// called from Start, depends on it.
			GameManager.Instance.LoadData();
			UIEventListener.Get(this.m_track1Button).onPress += this.OnTrack1Pressed;
			UIEventListener.Get(this.m_track2Button).onPress += this.OnTrack2Pressed;
			UIEventListener.Get(this.m_track3Button).onPress += this.OnTrack3Pressed;
			UIEventListener.Get(this.m_track4Button).onPress += this.OnTrack4Pressed;
			UIEventListener.Get(this.m_track5Button).onPress += this.OnTrack5Pressed;
			UIEventListener.Get(this.m_track6Button).onPress += this.OnTrack6Pressed;
			UIEventListener.Get(this.m_track7Button).onPress += this.OnTrack7Pressed;
			UIEventListener.Get(this.m_track8Button).onPress += this.OnTrack8Pressed;
			UIEventListener.Get(this.m_track9Button).onPress += this.OnTrack9Pressed;
			UIEventListener.Get(this.m_track10Button).onPress += this.OnTrack10Pressed;
		}

		private void Start()
		{
			// A scene object with exactly this name and a MainCameraAnimControls component must
			// exist; otherwise Find returns null and this line throws.
			this.mainCameraAnimControls = GameObject.Find("MainCamera(3D)").GetComponent<MainCameraAnimControls>();
			this.UpdateTracks();
		}

		private void Update()
		{
		}

		private void UpdateTracks()
		{
			// Both arrays use index i for track i + 1, so places and buttons stay aligned.
			int[] places = new int[10];
			GameObject[] trackButtons = new GameObject[10];
			trackButtons[0] = this.m_track1Button;
			trackButtons[1] = this.m_track2Button;
			trackButtons[2] = this.m_track3Button;
			trackButtons[3] = this.m_track4Button;
			trackButtons[4] = this.m_track5Button;
			trackButtons[5] = this.m_track6Button;
			trackButtons[6] = this.m_track7Button;
			trackButtons[7] = this.m_track8Button;
			trackButtons[8] = this.m_track9Button;
			trackButtons[9] = this.m_track10Button;
			places[0] = GameManager.Instance.track01_place;
			places[1] = GameManager.Instance.track02_place;
			places[2] = GameManager.Instance.track03_place;
			places[3] = GameManager.Instance.track04_place;
			places[4] = GameManager.Instance.track05_place;
			places[5] = GameManager.Instance.track06_place;
			places[6] = GameManager.Instance.track07_place;
			places[7] = GameManager.Instance.track08_place;
			places[8] = GameManager.Instance.track09_place;
			places[9] = GameManager.Instance.track10_place;
			for (int i = 0; i < places.Length; i++)
			{
				// Places 1, 2 and 3 pick gold, silver and bronze; any other value, including 0,
				// leaves the name empty.
				string spriteName = string.Empty;
				if (places[i] == 1)
				{
					spriteName = "trophy_gold";
				}
				if (places[i] == 2)
				{
					spriteName = "trophy_silver";
				}
				if (places[i] == 3)
				{
					spriteName = "trophy_bronze";
				}
				GameObject trophy = trackButtons[i].transform.FindChild("Trophy").gameObject;
				UISprite trophySprite = trophy.GetComponent<UISprite>();
				trophySprite.spriteName = spriteName;
				GameObject corner = trackButtons[i].transform.FindChild("Corner").gameObject;
				UISprite cornerSprite = corner.GetComponent<UISprite>();
				// An empty name hides the trophy and tints the corner blue; a shown trophy leaves
				// the corner plain white.
				if (trophySprite.spriteName == string.Empty)
				{
					NGUITools.SetActive(trophy, false);
					cornerSprite.color = new Color(0.1f, 0.5f, 0.9f, 1f);
				}
				else
				{
					NGUITools.SetActive(trophy, true);
					cornerSprite.color = new Color(1f, 1f, 1f, 1f);
				}
				GameObject newLabelObject = trackButtons[i].transform.FindChild("UILabel(new)").gameObject;
				UILabel newLabel = newLabelObject.GetComponent<UILabel>();
				// The NEW tag appears only for places 4 and above, and 0 to 3 clear it; place 5,
				// for example, shows NEW and no trophy.
				if (places[i] >= 4)
				{
					newLabel.text = "NEW";
				}
				else
				{
					newLabel.text = string.Empty;
				}
				// Every track starts locked, with the off background and a disabled collider, so
				// presses on it reach no handler.
				string backgroundName = "Tracks02_off";
				UIButton button = trackButtons[i].GetComponent<UIButton>();
				button.collider.enabled = false;
				// i == 0 is tested first, so places[i - 1] is never read at -1. Track i+1 unlocks
				// on gold for track i; i = 2 gives "Tracks03_on".
				if (i == 0 || places[i - 1] == 1)
				{
					backgroundName = "Tracks" + (i + 1).ToString("00") + "_on";
					button.collider.enabled = true;
				}
				// Each button needs child objects named Trophy, Corner, UILabel(new) and
				// Background; FindChild returns null for a missing one and the .gameObject access
				// throws.
				GameObject background = trackButtons[i].transform.FindChild("Background").gameObject;
				UISprite backgroundSprite = background.GetComponent<UISprite>();
				backgroundSprite.spriteName = backgroundName;
			}
		}

		/// <summary>
		/// Empty; the display logic lives in UpdateTracks.
		/// </summary>
		private void trackCounterArray()
		{
		}

		/// <summary>
		/// The driver check runs before the isDown check, so with _pDrivers at 0 or below
		/// ActivateConfirmDriver is called on both press and release; the other nine handlers
		/// follow the same shape with their own scene and index.
		/// </summary>
		private void OnTrack1Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					// Scene names are two-digit, track_01 to track_10, while tracknum is
					// zero-based: track 1 is 0 and track 10 is 9.
					GameManager.Instance.loadScene = "track_01";
					GameManager.Instance.tracknum = 0;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack2Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_02";
					GameManager.Instance.tracknum = 1;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack3Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_03";
					GameManager.Instance.tracknum = 2;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack4Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_04";
					GameManager.Instance.tracknum = 3;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack5Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_05";
					GameManager.Instance.tracknum = 4;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack6Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_06";
					GameManager.Instance.tracknum = 5;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack7Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_07";
					GameManager.Instance.tracknum = 6;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack8Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_08";
					GameManager.Instance.tracknum = 7;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack9Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_09";
					GameManager.Instance.tracknum = 8;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		private void OnTrack10Pressed(GameObject sender, bool isDown)
		{
			if (GameManager.Instance._pDrivers > 0f)
			{
				if (!isDown)
				{
					GameManager.Instance.loadScene = "track_10";
					GameManager.Instance.tracknum = 9;
					GameManager.Instance.SaveData();
					Application.LoadLevel("Loading_Scene");
				}
			}
			else
			{
				this.mainCameraAnimControls.ActivateConfirmDriver();
			}
		}

		/// <summary>
		/// Ten button roots in track order; UpdateTracks and the Awake wiring both map
		/// m_trackNButton to track N.
		/// </summary>
		public GameObject m_track1Button;

		public GameObject m_track2Button;

		public GameObject m_track3Button;

		public GameObject m_track4Button;

		public GameObject m_track5Button;

		public GameObject m_track6Button;

		public GameObject m_track7Button;

		public GameObject m_track8Button;

		public GameObject m_track9Button;

		public GameObject m_track10Button;

		/// <summary>
		/// Set in Start and used by every track handler when _pDrivers is not positive.
		/// </summary>
		private MainCameraAnimControls mainCameraAnimControls;
	}
}
