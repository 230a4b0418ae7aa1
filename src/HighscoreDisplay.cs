/*
 * Each frame, fills the attached GUIText with ten lines of per-track stats read from the
 * GameController singleton, one line per track from track 1 down to track 10. The three flags
 * choose which stat is shown. OnGUI adds an unlabeled button, drawn with goldGuiStyle, that
 * returns to the main menu.
 */
using UnityEngine;

public class HighscoreDisplay : MonoBehaviour
{
	/// <summary>
	/// The flags are checked in this order, so if several are set, the last block to run overwrites
	/// the text: bestLap wins over finshPos, which wins over trackTime. With none set, the text is
	/// never changed.
	/// </summary>
	public bool trackTime;
	public bool finshPos;
	public bool bestLap;
	public GUIStyle goldGuiStyle;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		
		if(trackTime){
			// Times are formatted to three decimals, so 83.4 shows as "83.400".
			guiText.text = 
				GameController.instance.track01_time.ToString("0.000")+"\n"+
				GameController.instance.track02_time.ToString("0.000")+"\n"+
				GameController.instance.track03_time.ToString("0.000")+"\n"+
				GameController.instance.track04_time.ToString("0.000")+"\n"+
				GameController.instance.track05_time.ToString("0.000")+"\n"+
				GameController.instance.track06_time.ToString("0.000")+"\n"+
				GameController.instance.track07_time.ToString("0.000")+"\n"+
				GameController.instance.track08_time.ToString("0.000")+"\n"+
				GameController.instance.track09_time.ToString("0.000")+"\n"+
				GameController.instance.track10_time.ToString("0.000")+"\n";
			}
		
		 if(finshPos){
			// Places use their default string conversion, with no fixed format.
			guiText.text = 
				GameController.instance.track01_place+"\n"+
				GameController.instance.track02_place+"\n"+
				GameController.instance.track03_place+"\n"+
				GameController.instance.track04_place+"\n"+
				GameController.instance.track05_place+"\n"+
				GameController.instance.track06_place+"\n"+
				GameController.instance.track07_place+"\n"+
				GameController.instance.track08_place+"\n"+
				GameController.instance.track09_place+"\n"+
				GameController.instance.track10_place+"\n";
				}
		
		if(bestLap){
			guiText.text = 
				GameController.instance.track01_lap.ToString("0.000")+"\n"+
				GameController.instance.track02_lap.ToString("0.000")+"\n"+
				GameController.instance.track03_lap.ToString("0.000")+"\n"+
				GameController.instance.track04_lap.ToString("0.000")+"\n"+
				GameController.instance.track05_lap.ToString("0.000")+"\n"+
				GameController.instance.track06_lap.ToString("0.000")+"\n"+
				GameController.instance.track07_lap.ToString("0.000")+"\n"+
				GameController.instance.track08_lap.ToString("0.000")+"\n"+
				GameController.instance.track09_lap.ToString("0.000")+"\n"+
				GameController.instance.track10_lap.ToString("0.000")+"\n";
		}	
	}
	
	void OnGUI()
	{		
		// The rect is 200 by 180 pixels at x 140, y 270. The click sound is played before the
		// MainMenu scene is loaded.
		if (GUI.Button (new Rect (140, 270, 200, 180), "",goldGuiStyle)){
			GameController.instance.PlayClick();
			Application.LoadLevel ("MainMenu");
		}
	}
}
