/*
 * Builds and fills a table of best results for ten tracks. Start makes sure
 * GameController.instance exists and hooks the two buttons. It then clones three label prefabs per
 * track into time, position and lap columns, keeping each clone in its own list in track order.
 * UpdateHighScoreData overwrites the placeholder texts with the time, place and lap values for
 * each track read from GameController.instance, so it must run after Start has built the rows. The
 * main-menu button leaves for the MainMenu scene, and the reset button calls
 * GameManager.Instance.ResetData and refills the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ThunderRun3D
{
	public class HighScoreScreen : MonoBehaviour
	{
		private void Awake()
		{
		}

		private void Start()
		{
			// Creates the controller if none exists yet, so the reads in UpdateHighScoreData at
			// the end of Start never meet a null instance.
			if (GameController.instance == null)
			{
				GameController.instance = new GameController();
			}
			// Both handlers are added once, here in Start; UIEventListener calls them on press and
			// on release, and they act only on release.
			UIEventListener.Get(this.m_mainMenuButton).onPress += this.OnMainMenuPressed;
			UIEventListener.Get(this.m_resetGameButton).onPress += this.OnResetGamePressed;
			// Each pass clones one row for every column, so list index i always matches track i +
			// 1, which UpdateHighScoreData relies on.
			for (int i = 0; i < this.m_numTracks; i++)
			{
				GameObject timeRow = UnityEngine.Object.Instantiate(this.m_bestTimesPrefab.gameObject) as GameObject;
				UIAnchor timeAnchor = timeRow.GetComponent<UIAnchor>();
				UILabel timeLabel = timeRow.GetComponent<UILabel>();
				// Shifts the clone down by i steps from the prefab's anchor: with the default
				// 0.035, track 3 (i = 2) sits 0.07 lower than track 1.
				timeAnchor.relativeOffset.y -= i * this.m_offsetBetweenEntries;
				// Parenting comes first, then localScale is set, so the 30 scale is relative to
				// this screen rather than the world scale that reparenting preserved.
				timeRow.transform.parent = base.transform;
				timeRow.transform.localScale = new Vector3(30f, 30f, 30f);
				timeLabel.text = "Track [ff0000]" + (i + 1);
				this.m_bestTimesList.Add(timeLabel);
				GameObject posRow = UnityEngine.Object.Instantiate(this.m_posPrefab.gameObject) as GameObject;
				UIAnchor posAnchor = posRow.GetComponent<UIAnchor>();
				UILabel posLabel = posRow.GetComponent<UILabel>();
				posAnchor.relativeOffset.y -= i * this.m_offsetBetweenEntries;
				posRow.transform.parent = base.transform;
				posRow.transform.localScale = new Vector3(30f, 30f, 30f);
				posLabel.text = (i + 1).ToString();
				this.m_posList.Add(posLabel);
				GameObject lapRow = UnityEngine.Object.Instantiate(this.m_lapPrefab.gameObject) as GameObject;
				UIAnchor lapAnchor = lapRow.GetComponent<UIAnchor>();
				UILabel lapLabel = lapRow.GetComponent<UILabel>();
				lapAnchor.relativeOffset.y -= i * this.m_offsetBetweenEntries;
				lapRow.transform.parent = base.transform;
				lapRow.transform.localScale = new Vector3(30f, 30f, 30f);
				// For i = 0 this gives "01:12:49"; like the other columns, it is overwritten by
				// UpdateHighScoreData before the first frame is drawn.
				lapLabel.text = "0" + (i + 1) + ":12:49";
				this.m_lapList.Add(lapLabel);
			}
			this.UpdateHighScoreData();
		}

		/// <summary>
		/// Writes ten entries per list by fixed index 0 to 9, so each list must already hold at
		/// least ten labels (m_numTracks of 10 or more). Times and laps show three decimals, so
		/// 83.5 becomes "83.500"; places print as plain integers.
		/// </summary>
		public void UpdateHighScoreData()
		{
			this.m_bestTimesList[0].text = GameController.instance.track01_time.ToString("0.000");
			this.m_bestTimesList[1].text = GameController.instance.track02_time.ToString("0.000");
			this.m_bestTimesList[2].text = GameController.instance.track03_time.ToString("0.000");
			this.m_bestTimesList[3].text = GameController.instance.track04_time.ToString("0.000");
			this.m_bestTimesList[4].text = GameController.instance.track05_time.ToString("0.000");
			this.m_bestTimesList[5].text = GameController.instance.track06_time.ToString("0.000");
			this.m_bestTimesList[6].text = GameController.instance.track07_time.ToString("0.000");
			this.m_bestTimesList[7].text = GameController.instance.track08_time.ToString("0.000");
			this.m_bestTimesList[8].text = GameController.instance.track09_time.ToString("0.000");
			this.m_bestTimesList[9].text = GameController.instance.track10_time.ToString("0.000");
			this.m_posList[0].text = GameController.instance.track01_place.ToString();
			this.m_posList[1].text = GameController.instance.track02_place.ToString();
			this.m_posList[2].text = GameController.instance.track03_place.ToString();
			this.m_posList[3].text = GameController.instance.track04_place.ToString();
			this.m_posList[4].text = GameController.instance.track05_place.ToString();
			this.m_posList[5].text = GameController.instance.track06_place.ToString();
			this.m_posList[6].text = GameController.instance.track07_place.ToString();
			this.m_posList[7].text = GameController.instance.track08_place.ToString();
			this.m_posList[8].text = GameController.instance.track09_place.ToString();
			this.m_posList[9].text = GameController.instance.track10_place.ToString();
			this.m_lapList[0].text = GameController.instance.track01_lap.ToString("0.000");
			this.m_lapList[1].text = GameController.instance.track02_lap.ToString("0.000");
			this.m_lapList[2].text = GameController.instance.track03_lap.ToString("0.000");
			this.m_lapList[3].text = GameController.instance.track04_lap.ToString("0.000");
			this.m_lapList[4].text = GameController.instance.track05_lap.ToString("0.000");
			this.m_lapList[5].text = GameController.instance.track06_lap.ToString("0.000");
			this.m_lapList[6].text = GameController.instance.track07_lap.ToString("0.000");
			this.m_lapList[7].text = GameController.instance.track08_lap.ToString("0.000");
			this.m_lapList[8].text = GameController.instance.track09_lap.ToString("0.000");
			this.m_lapList[9].text = GameController.instance.track10_lap.ToString("0.000");
		}

		/// <summary>
		/// UIEventListener reports both the press (isDown true) and the release (false); the scene
		/// change happens only on release.
		/// </summary>
		private void OnMainMenuPressed(GameObject sender, bool isDown)
		{
			Debug.Log("MainMenu Pressed " + isDown);
			if (!isDown)
			{
				Application.LoadLevel("MainMenu");
			}
		}

		private void OnResetGamePressed(GameObject sender, bool isDown)
		{
			Debug.Log("ResetGame Pressed " + isDown);
			if (!isDown)
			{
				// The rows read GameController, so it reads the cleared records back first.
				GameManager.Instance.ResetData();
				this.UpdateHighScoreData();
			}
		}

		public UILabel m_bestTimesPrefab;

		public UILabel m_posPrefab;

		public UILabel m_lapPrefab;

		public GameObject m_mainMenuButton;

		public GameObject m_resetGameButton;

		/// <summary>
		/// Number of rows Start creates in each column.
		/// </summary>
		public int m_numTracks = 10;

		/// <summary>
		/// Vertical anchor step between rows, in the anchor's relative units.
		/// </summary>
		public float m_offsetBetweenEntries = 0.035f;

		/// <summary>
		/// Filled in Start in track order, so index i is track i + 1; the same holds for the two
		/// lists below.
		/// </summary>
		private List<UILabel> m_bestTimesList = new List<UILabel>();

		private List<UILabel> m_posList = new List<UILabel>();

		private List<UILabel> m_lapList = new List<UILabel>();
	}
}
