/*
 * Once a poo hits the ice cream, putThePoo stays true, and Update keeps the poo model shown and
 * the kid's Lick animation on.
 */
using UnityEngine;

public class icecream : MonoBehaviour {
	public GameObject icecreamPoo;
	bool putThePoo;
	GameObject scoreBoard;
	public Animator kidAnim;
	GameObject toPooList;

	// Use this for initialization
	void Start () {
		scoreBoard = GameObject.Find ("ScoreBoard");
		toPooList = GameObject.Find ("ToPooList");
	}
	
	// Update is called once per frame
	void Update () {
		if (putThePoo == true) {
			icecreamPoo.active = true;
			kidAnim.SetBool ("Lick",true);
		} else {
			icecreamPoo.active = false;
		}
	}

	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "poo") {
			putThePoo = true;
			Destroy (col.gameObject);
			scoreBoard.GetComponent <scoreScript>().scoreValue = 50;
			scoreBoard.GetComponent <scoreScript>().HeadHit ();
			// Turning off the collider stops any further hits, so the 50 points and GotIcecream
			// are given only once.
			gameObject.GetComponent <SphereCollider>().enabled = false;
			toPooList.GetComponent <toPooScript>().GotIcecream = true;
		}
	}
}
