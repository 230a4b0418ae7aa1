/*
 * Shows the car model chosen in GameManager: SwapCar hides the renderers of every model, then
 * re-enables only those at the chosen index and gives its renderers tagged Pcar a new instance of
 * the matching material.
 */
using UnityEngine;
using System;


public class AssignVehicleSkin : MonoBehaviour {
	public GameObject[] carModel;
	public Material[] carMaterial;
	
	private int localCarValue;
	
	// Use this for initialization
	void Start () 
	{
	
		Debug.Log(GameManager.Instance._carIndex)	;
		localCarValue = GameManager.Instance._carIndex;
		SwapCar("forward");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		
	}
	
	public void SwapCar(String Dir) 
	{
		for(int carCounter = 0; carCounter <carModel.Length; carCounter++)
		{
			Renderer[] childTransform = carModel[carCounter].GetComponentsInChildren<Renderer>(); 
			foreach (Renderer child in childTransform)
        	{
            	child.enabled = false;
        	}
		}
		
		
			
		// The stored index must be within range for both carModel and carMaterial.
		Renderer[] transformChild = carModel[localCarValue].GetComponentsInChildren<Renderer>();
		foreach (Renderer child in transformChild)
        {
          	child.enabled = true;
			
			if(child.CompareTag("Pcar"))
			{
				child.material = new Material(carMaterial[localCarValue]);
			}
        }
	}
} 
