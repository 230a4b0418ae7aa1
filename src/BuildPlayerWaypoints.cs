using UnityEngine;

public class BuildPlayerWaypoints : MonoBehaviour {
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// NGUI sends OnClick to this object when its collider is clicked.
	/// </summary>
	void OnClick () 
	{
	}
}
