/*
 * Shows the end-of-race screen. Start plays the win sound once. Each frame, Update copies the
 * finish time, final position, best lap and track number from GameController.instance into fields
 * and guiText. OnGUI then reads those fields to draw a trophy image and a button that loads the
 * TrackSelect scene, so it relies on the values Update has filled; before the first Update they
 * hold their Inspector values.
 */
using UnityEngine;

public class FinishScreen : MonoBehaviour {
	//Variables	
	public AudioClip winSound;
    public int playerFinalPosition;
    public float finishTime;
	public int tracknum;
    public Texture trophyGold;
    public Texture trophySilver;
    public Texture trophyBronze;
    public Texture gameDone;
    public GUIStyle goldGuiStyle;
    public Texture CompleteBg;
	
	/// <summary>
	/// The clip is assigned before Play, so winSound is what plays; the object needs an
	/// AudioSource.
	/// </summary>
	void Start(){
		audio.clip = winSound;
		audio.Play();	
	}
	
	void Update(){
		finishTime = GameController.instance.finishTime;
		playerFinalPosition = GameController.instance.playerFinalPosition;
		float bestLap = GameController.instance.bestLap;
		tracknum = GameController.instance.tracknum;	
	    //Display Labels and Assign Trophies
		if(tracknum != 10)
		{
			// A position of 0 or below matches neither branch, so guiText keeps whatever text it
			// had.
			if(playerFinalPosition == 1) // Winner
	      	{
				guiText.text = "Race Time\n" + finishTime + "\nBest Lap\n" + bestLap;
			}
	      	if(playerFinalPosition > 1) // Runner-Up
	      	{
				guiText.text = "Race Time\n" + finishTime + "\nBest Lap\n" + bestLap;
			}
		}
        if(tracknum == 10)
        {
	      	if(playerFinalPosition == 1) // Winner
	      	{
				guiText.text = "Race Time\n" + finishTime + "\nBest Lap\n" + bestLap;
	      	}
	      	if(playerFinalPosition > 1) // Runner-Up
	      	{
				guiText.text = "Race Time\n" + finishTime + "\nBest Lap\n" + bestLap;
	      	}
		}
	}
	
	void OnGUI()
	{
      	if(tracknum != 9) //Other Levels Display
      	{
      		if(playerFinalPosition == 1)
	      	{
				GUI.Label(new Rect(110, 70, 256, 128), trophyGold);
			}		
			if(playerFinalPosition == 2)
	      	{
				GUI.Label(new Rect(110, 70, 256, 128), trophySilver);
			}
	      	if(playerFinalPosition == 3)
	      	{
				GUI.Label(new Rect(110, 70, 256, 128), trophyBronze);
			}
			if(playerFinalPosition == 4)
	      	{
				GUI.Label(new Rect(110, 70, 256, 128), gameDone);
			}
		}
		// On track 9, position 1 draws CompleteBg over a 512 by 320 area instead of a trophy, and
		// position 4 draws no image.
		if(tracknum == 9)  //Training Level Trophy Background
      	{
			if(playerFinalPosition == 1)
	      	{
				GUI.Label(new Rect(0, 0, 512, 320), CompleteBg);
			}
			if(playerFinalPosition == 2)
	      	{
				GUI.Label(new Rect(110, 70, 256, 128), trophySilver);
			}
	      	if(playerFinalPosition == 3)
	      	{
				GUI.Label(new Rect(110, 70, 256, 128), trophyBronze);
			}
		}
		// Button to return to level select screen
		if(GUI.Button(new Rect(30, 270, 130, 40), "", goldGuiStyle)){
	    				Application.LoadLevel("TrackSelect");
		}
	}
}
