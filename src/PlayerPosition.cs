/*
 * Each frame ranks the player against every object tagged "AICAR" by waypoint count. The rank
 * starts at 4 and drops by one for each AI car at or behind the player's waypoint. For example, AI
 * waypoints 3, 7 and 9 with the player at 7 give 4 − 2 = 2. The result is stored in GameManager,
 * and "CurrentPlaceLabel" is told to refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerPosition : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	GameManager.Instance.LoadData();
	
	}
	
public AICarStats curAICarStats;
public int playerCurPostion;

	// Update is called once per frame
	void Update () {
	
		getAIPositions();
	
	}
	
	void getAIPositions(){
	
		List<int> sta = new List<int>();
		GameObject[] cars = GameObject.FindGameObjectsWithTag("AICAR");
		foreach( GameObject car in cars) {
    		curAICarStats = car.GetComponent<AICarStats>();
    		 
    		if(curAICarStats)
    		sta.Add( curAICarStats.aiWayPoint );
        	
    	}
    	
    	sta.Sort();
    	
		int playerPos = GameManager.Instance.playerWayPoint;
		
		int count = 4;
		
    	foreach (int number in sta) {
    			// A tie with an AI car counts in the player's favour.
    			if(number <= playerPos){
    			count = count - 1;}
        
}
	
	playerCurPostion = count;
	
	GameManager.Instance.playerCurPostion =	playerCurPostion;
	
	if(GameObject.Find("CurrentPlaceLabel") != null){
	
GameObject go=  GameObject.Find("CurrentPlaceLabel");
go.SendMessage("UpdateDisplay");
	}
    	
    }
  
}
