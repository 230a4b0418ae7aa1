/*
 * Each frame copies the game controller's current lap and shows it over the total lap count as
 * two-digit text, such as 03/10.
 */
using UnityEngine;

public class LapGUI : MonoBehaviour {
public int icurrentlap=15;


	// Update is called once per frame
	void Update (){

	   icurrentlap = GameController.instance.currentlap;
	   string lapnum =GameController.instance.currentlap.ToString("00");
	   string laptotal =GameController.instance.totalaps.ToString("00");
	   guiText.text= lapnum+"/"+laptotal;
		
		
	}
}
