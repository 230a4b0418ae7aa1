/*
 * Loads saved game data through GameManager during Awake, so it is in place before any Start
 * method in the scene runs, and quits the application whenever the Escape key is pressed.
 */
using UnityEngine;

public class PurchaseNavigation : MonoBehaviour {

	public const string CASH50000 = "50000csh";
	public const string CASH120000 = "120000csh";
	public const string CASH250000 = "250000csh";
	public const string CASH700000 = "700000csh";

	public const string CREDIT1000 = "1000crd";
	public const string CREDIT10000 = "10000crd";

	// Use this for initialization
	void Awake () {
		GameManager.Instance.LoadData();
	}

	void Start () {

	}


	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	
	}

	void ResetSaved(){
	}
}
