/*
 * Copies GameManager's status string into this object's label every frame.
 */
using UnityEngine;

public class TU_StatusUI : MonoBehaviour
{
	void Update ()
	{
		string bonusCash = GameManager.Instance.statusString;
		UILabel l = gameObject.GetComponent <UILabel>();
		l.text = bonusCash;
	}
	
	
}
