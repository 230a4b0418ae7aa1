using UnityEngine;

public class NGUI_CreditDisplay : MonoBehaviour {

	private UILabel label;
	private float cash;
	public bool isCRInfo;

	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {

		// Picks the long CREDITS label, or the short CR form when isCRInfo is set.
		if(!isCRInfo){
		label.text = " CREDITS " + GameManager.Instance._credits.ToString("F0");
		}
		else{
		label.text = " CR " + GameManager.Instance._credits.ToString("F0");
		}

	}
}
