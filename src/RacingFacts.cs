/*
 * Picks one entry from a fixed list of racing facts at Start and shows it on the attached UILabel
 * for the object's lifetime. A new pick happens only when the object starts again.
 */
using UnityEngine;

public class RacingFacts : MonoBehaviour {
	
	/// <summary>
	/// Taken with GetComponent in Start, so a UILabel must be on the same GameObject.
	/// </summary>
	UILabel label;
	private int factIndex;
		
	/// <summary>
	/// Each entry begins with the same header and two line breaks, so the header sits above a blank
	/// line. All twenty entries are equally likely, and one of them is a prompt about leaderboards
	/// rather than a fact.
	/// </summary>
	private string[] facts = {
						"REAL RACING FACT: \n\nThe World Rally Championship now visits nearly all continents, taking its stylish sideways driving style and specialized cars to a vast global market, second only to the Formula One",
						"REAL RACING FACT: \n\nRallying, also known as rally racing, is a form of auto racing that takes place on public or private roads with modified production or specially built road-legal cars.",
						"REAL RACING FACT: \n\nThe term rally, as a branch of motorsport, probably dates from the first Monte Carlo Rally of January 1911.",
						"REAL RACING FACT: \n\nRallying itself can be traced back to the 1894 Paris–Rouen Horseless Carriage Competition (Concours des Voitures sans Chevaux), sponsored by a Paris newspaper, Le Petit Journal",
						"REAL RACING FACT: \n\nThe first Rally Race was the Paris–Bordeaux–Paris race of June 1895, won by Paul Koechlin in a Peugeot. ",
						"REAL RACING FACT: \n\nThe RAC Rally had formally become an International event in 1951, but Britain's laws precluded the closure of public highways for special stages.",
						"REAL RACING FACT: \n\nThe main change over that period has been in the cars, and in the professionalisation and commercialisation of the sport. ",
						"REAL RACING FACT: \n\nthe British Motor Corporation's highly successful Mini Cooper, introduced in 1962, and its successor the Mini Cooper S (1963), developed by the Cooper Car Company.",
						"REAL RACING FACT: \n\nIn 1980, a German car maker, Audi, at that time not noted for their interest in rallying, introduced the Audi Quattro.",
						"REAL RACING FACT: \n\nBe sure to check out the leaderboards\nand upload or share \n your best time against other drivers\naround the world.",
						"REAL RACING FACT: \n\nThere are two main forms: stage rallies and road rallies. Since the 1960s, stage rallies have been the professional branch of the sport.",
						"REAL RACING FACT: \n\nRallying is a very popular sport at the grass roots of motorsport. Individuals interested in becoming involved in rallying are encouraged to join their local automotive clubs.",
						"REAL RACING FACT: \n\nA typical rally course consists of a sequence of relatively short (up to about 50 km (31 mi)), timed special stages where the actual competition takes place",
						"REAL RACING FACT: \n\nIn many rallies, including those of the World Rally Championship (WRC), drivers are allowed to run on the stages of the course before competition and create their own pacenotes.",
						"REAL RACING FACT: \n\nIn the wake of the ever more advanced rally cars of the 21st century is a trend towards historic rallying, in which older cars compete under older rules.",
						"REAL RACING FACT: \n\nRally events last several days and cover hundreds of miles in rain, snow, day and night. ",
						"REAL RACING FACT: \n\nRally drivers must know how to drive on all environments and have endurance and stamina to last hours of driving. ",
						"REAL RACING FACT: \n\nAll rally cars are purchasable at local dealers (un-modified street cars).",
						"REAL RACING FACT: \n\n In the 1950's Rally Racing moved to Finland, Jyväskylän Suurajot, its now known as Rally Finland.",
						"REAL RACING FACT: \n\n23 people have died in Rally Racing and 4 of those were Reconnaissance vehicles (Not counting Team Members, Officials or Spectators)."
						
	
						};
						

	void Start (){
     
		 label = GetComponent<UILabel>();
	
	// Integer Random.Range excludes the upper bound, so factIndex is always a valid index into
	// facts; adding or removing facts needs no other change.
	factIndex = Random.Range(0,facts.Length);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Reassigned every frame although factIndex never changes after Start.
		label.text = facts[factIndex];
		
	}
}
