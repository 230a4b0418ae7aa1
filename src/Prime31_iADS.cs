/*
 * Exposes two public ad flags on a MonoBehaviourGUI subclass.
 */
using UnityEngine;
using Prime31;


public class Prime31_iADS : MonoBehaviourGUI
{
	
public bool showAd;
	
public	bool removeAd;
	
}
