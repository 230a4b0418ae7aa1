/*
 * Draws an immediate-mode GUI track picker driven by GameController.instance. Start calls
 * trackCounterArray once to turn each stored place into a trophy texture in trophytex01 to
 * trophytex10. OnGUI then draws a grid of two rows of five slots, showing track 1 always and track
 * N+1 only when track N's place is 1, with an invisible styled button over each slot. Clicking a
 * slot calls PlayClick, sets the zero-based tracknum and a totalaps of 2, and loads that track's
 * scene. A separate button returns to MainMenu.
 */
using UnityEngine;

public class TrackSelect : MonoBehaviour
{
	public GUIStyle goldGuiStyle;

	public Texture trophyGold;

	public Texture trophySilver;

	public Texture trophyBronze;

	public Texture trophyCurrent;

	public Texture trackCurrent;

	public int whatFinish;

	/// <summary>
	/// Background textures for tracks 2 to 10, drawn under the trophy once a track is unlocked;
	/// track 1 has none.
	/// </summary>
	public Texture tracktex02;

	public Texture tracktex03;

	public Texture tracktex04;

	public Texture tracktex05;

	public Texture tracktex06;

	public Texture tracktex07;

	public Texture tracktex08;

	public Texture tracktex09;

	public Texture tracktex10;

	/// <summary>
	/// Any value set here in the inspector is overwritten by trackCounterArray in Start.
	/// </summary>
	public Texture trophytex01;

	public Texture trophytex02;

	public Texture trophytex03;

	public Texture trophytex04;

	public Texture trophytex05;

	public Texture trophytex06;

	public Texture trophytex07;

	public Texture trophytex08;

	public Texture trophytex09;

	public Texture trophytex10;

	private void Start()
	{
		this.trackCounterArray();
	}

	private void trackCounterArray()
	{
		// Index i holds track i + 1 in both arrays, and trophies starts with every entry null.
		int[] places = new int[10];
		Texture[] trophies = new Texture[10];
		places[0] = GameController.instance.track01_place;
		places[1] = GameController.instance.track02_place;
		places[2] = GameController.instance.track03_place;
		places[3] = GameController.instance.track04_place;
		places[4] = GameController.instance.track05_place;
		places[5] = GameController.instance.track06_place;
		places[6] = GameController.instance.track07_place;
		places[7] = GameController.instance.track08_place;
		places[8] = GameController.instance.track09_place;
		places[9] = GameController.instance.track10_place;
		for (int i = 0; i < places.Length; i++)
		{
			// Place 1, 2 or 3 selects gold, silver or bronze; place 4 and any other value leave
			// the entry null, so place 0, for example, gets no trophy texture.
			if (places[i] == 1)
			{
				trophies[i] = this.trophyGold;
			}
			if (places[i] == 2)
			{
				trophies[i] = this.trophySilver;
			}
			if (places[i] == 3)
			{
				trophies[i] = this.trophyBronze;
			}
			if (places[i] == 4)
			{
				trophies[i] = null;
			}
		}
		// Results are copied once, in Start, so the trophies do not change if places are updated
		// while this scene stays open.
		this.trophytex01 = trophies[0];
		this.trophytex02 = trophies[1];
		this.trophytex03 = trophies[2];
		this.trophytex04 = trophies[3];
		this.trophytex05 = trophies[4];
		this.trophytex06 = trophies[5];
		this.trophytex07 = trophies[6];
		this.trophytex08 = trophies[7];
		this.trophytex09 = trophies[8];
		this.trophytex10 = trophies[9];
	}

	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event; GUI.Button returns true only
	/// for the event carrying the click, so each load runs once per click.
	/// </summary>
	private void OnGUI()
	{
		// The check only writes a log line.
		if (GameController.instance == null)
		{
			Debug.Log("No Game Controller instance in OnGUI.");
		}
		// Track 1 is always drawn and playable, with its trophy as the label and the button on the
		// same 70×70 rect.
		GUI.Label(new Rect(32f, 47f, 70f, 70f), this.trophytex01);
		if (GUI.Button(new Rect(32f, 47f, 70f, 70f), string.Empty, this.goldGuiStyle))
		{
			GameController.instance.PlayClick();
			GameController.instance.tracknum = 0;
			GameController.instance.totalaps = 2;
			Application.LoadLevel("track_01");
		}
		// Unlock rule: track N+1 appears only when track N's place is exactly 1; silver or bronze
		// keeps it hidden.
		if (GameController.instance.track01_place == 1)
		{
			// The track texture is drawn first and the trophy label on top, since later GUI calls
			// paint over earlier ones.
			GUI.Label(new Rect(121f, 47f, 70f, 70f), this.tracktex02);
			GUI.Label(new Rect(121f, 47f, 70f, 70f), this.trophytex02);
			if (GUI.Button(new Rect(121f, 47f, 70f, 70f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 1;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_02");
			}
		}
		if (GameController.instance.track02_place == 1)
		{
			GUI.Label(new Rect(210f, 47f, 70f, 70f), this.tracktex03);
			GUI.Label(new Rect(210f, 47f, 70f, 70f), this.trophytex03);
			if (GUI.Button(new Rect(210f, 47f, 70f, 70f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 2;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_03");
			}
		}
		if (GameController.instance.track03_place == 1)
		{
			GUI.Label(new Rect(296f, 47f, 70f, 70f), this.tracktex04);
			GUI.Label(new Rect(296f, 47f, 70f, 70f), this.trophytex04);
			// From here on most buttons are 65×65, a little smaller than their 70×70 labels, and
			// some are shifted a few pixels from the label's x.
			if (GUI.Button(new Rect(300f, 47f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 3;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_04");
			}
		}
		if (GameController.instance.track04_place == 1)
		{
			GUI.Label(new Rect(385f, 47f, 70f, 70f), this.tracktex05);
			GUI.Label(new Rect(385f, 47f, 70f, 70f), this.trophytex05);
			if (GUI.Button(new Rect(390f, 47f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 4;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_05");
			}
		}
		if (GameController.instance.track05_place == 1)
		{
			// The second row at y = 140 reuses the x columns of the first row: 32, 121, 210, 296
			// and 385.
			GUI.Label(new Rect(32f, 140f, 70f, 70f), this.tracktex06);
			GUI.Label(new Rect(32f, 140f, 70f, 70f), this.trophytex06);
			if (GUI.Button(new Rect(32f, 140f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 5;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_06");
			}
		}
		if (GameController.instance.track06_place == 1)
		{
			GUI.Label(new Rect(121f, 140f, 70f, 70f), this.tracktex07);
			GUI.Label(new Rect(121f, 140f, 70f, 70f), this.trophytex07);
			if (GUI.Button(new Rect(120f, 140f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 6;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_07");
			}
		}
		if (GameController.instance.track07_place == 1)
		{
			GUI.Label(new Rect(210f, 140f, 70f, 70f), this.tracktex08);
			GUI.Label(new Rect(210f, 140f, 70f, 70f), this.trophytex08);
			if (GUI.Button(new Rect(210f, 140f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 7;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_08");
			}
		}
		if (GameController.instance.track08_place == 1)
		{
			GUI.Label(new Rect(296f, 140f, 70f, 70f), this.tracktex09);
			GUI.Label(new Rect(296f, 140f, 70f, 70f), this.trophytex09);
			if (GUI.Button(new Rect(296f, 140f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 8;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_09");
			}
		}
		if (GameController.instance.track09_place == 1)
		{
			GUI.Label(new Rect(385f, 140f, 70f, 70f), this.tracktex10);
			GUI.Label(new Rect(385f, 140f, 70f, 70f), this.trophytex10);
			if (GUI.Button(new Rect(385f, 140f, 65f, 65f), string.Empty, this.goldGuiStyle))
			{
				GameController.instance.PlayClick();
				GameController.instance.tracknum = 9;
				GameController.instance.totalaps = 2;
				Application.LoadLevel("track_10");
			}
		}
		// The back button sits below the grid and is drawn in every state.
		if (GUI.Button(new Rect(20f, 270f, 140f, 40f), string.Empty, this.goldGuiStyle))
		{
			GameController.instance.PlayClick();
			Application.LoadLevel("MainMenu");
		}
	}
}
