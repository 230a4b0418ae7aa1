/*
 * Sets the attached UILabel once, at Start, to one detail of the current track, taken from
 * GameManager arrays indexed by tracknum.
 */
using UnityEngine;

public class NGUI_TrackNameDisplay : MonoBehaviour {

UILabel label;
float cash;

public bool isTrackName;
public bool isTrackNumber;
public bool isTrackLength;
public bool isTrackPrize;

	// Use this for initialization
	void Start () {
		
	 label = GetComponent<UILabel>();
		
		UpdateUI();
	
	}
	
	void UpdateUI () {
	
	// The flags are checked in order, so if several are set, the last matching flag decides the
	// text.
	if(isTrackName){
		label.text = GameManager.Instance.trackName[GameManager.Instance.tracknum];
		
		}
	if(isTrackNumber){
		// tracknum is zero-based: 0 gives "RACE 1 OF 9". The total is fixed text.
		label.text = "RACE " + (GameManager.Instance.tracknum + 1).ToString() + " OF 9";
		
		}
		
		if(isTrackLength){
		label.text = GameManager.Instance.trackLength[GameManager.Instance.tracknum];
		
		}
		
		if(isTrackPrize){
		label.text = "$ "+ GameManager.Instance.trackPrize[GameManager.Instance.tracknum].ToString();
		
		}
	}
}
