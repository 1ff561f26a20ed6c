/*
 * Detects a poo hitting a head and raises headHit, which the pedestrian script polls each frame to
 * start running.
 */
using UnityEngine;

public class headCollider : MonoBehaviour {
	public bool headHit;
	GameObject scoreBoard;
	GameObject toPooList;
	public int value;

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
			headHit = true;
			Destroy (col.gameObject);
			// The score uses the per-head value set in the inspector, and pplCount goes up by one
			// per hit.
			scoreBoard.GetComponent <scoreScript>().scoreValue = value;
			scoreBoard.GetComponent <scoreScript>().HeadHit ();
			toPooList.GetComponent <toPooScript>().pplCount ++;
		}
	}
}
