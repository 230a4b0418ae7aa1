/*
 * Each frame writes the game manager's elapsed seconds to this object's label with three decimals,
 * only while running and above zero.
 */
using UnityEngine;

public class LapTimer : MonoBehaviour {

public float tracknum;

	// Update is called once per frame
	void Update () {
		
		UILabel TimeL = this.gameObject.GetComponent<UILabel>();
		float  elapsedTime = (float)GameManager.Instance.GetElapsedTimeSecs();
		
		
		if(elapsedTime>0 && GameManager.Instance.running){
			TimeL.text = elapsedTime.ToString("0.000");
		}
		
	}
}
