/*
 * Scores a poo landing on this object: it ticks the cans task on the to-poo list, gives 5 points
 * through the scoreboard and removes the poo.
 */
using UnityEngine;

public class cans : MonoBehaviour {
	GameObject scoreBoard;
	GameObject toPooList;

	// Use this for initialization
	void Start () {
		scoreBoard = GameObject.Find ("ScoreBoard");
		toPooList = GameObject.Find ("ToPooList");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "poo") {
			print ("poo landed");
			toPooList.GetComponent <toPooScript> ().gotCans = true;
			// Points go into scoreValue just before HeadHit is called, the order every hit handler
			// here uses.
			scoreBoard.GetComponent <scoreScript> ().scoreValue = 5;
			scoreBoard.GetComponent <scoreScript> ().HeadHit ();
			Destroy (col.gameObject);
		}
	}
}
