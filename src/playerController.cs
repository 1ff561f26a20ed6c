/*
 * Handles the hero's input. a and d push the rigidbody sideways, and s and w grow or shrink the
 * charge. Releasing space or f launches a poo or a bomb from the dispenser while any are left. The
 * charge sets the poo's scale and mass, and the aimer also reads it as poopSize.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerController : MonoBehaviour {
	public Rigidbody rb;
	public float speed;
	public float poopSize;
	public float poopCons;
	float poopSizeSpeed;
	float poopConsSpeed;
	public bool charging;
	public GameObject poopAmount;
	public GameObject daPoo;
	public GameObject daBomb;
	public GameObject poopDispenser;
	public float windSpeed;
	public int poopsAmount = 10;
	public int bombAmount;
	Text poopsRemaining;
	Text bombsRemaining;
	public Animator heroAnim;
	GameObject toPooList;
	public GameObject fartSound;

	// Use this for initialization
	void Start () {
		toPooList = GameObject.Find ("ToPooList");
		poopsRemaining = GameObject.Find ("PoopsRemaining").GetComponent <Text> ();
		bombsRemaining = GameObject.Find ("BombsRemaining").GetComponent <Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		poopsRemaining.text = "" + poopsAmount;
		bombsRemaining.text = "" + bombAmount;
		// Both counters run from 0 to 240, one step per frame, so size and mass range from 0 to
		// 120.
		poopSize = poopSizeSpeed / 2;
		poopCons = poopConsSpeed / 2;
		// Force is added on every frame a key is held, so it builds up velocity rather than
		// setting it.
		if (Input.GetKey ("d")) {
			rb.AddForce (transform.right * speed);		
		}
		if (Input.GetKey ("a")) {
			rb.AddForce (transform.right * -speed);		
		}
		if (Input.GetKey ("a") || Input.GetKey ("d")) {
			heroAnim.SetBool ("Walk", true);		
		} else {
			heroAnim.SetBool ("Walk",false);
		}

		if (Input.GetKey ("s")) {
			if (poopSizeSpeed < 240) {
				poopSizeSpeed ++;
			}
			if (poopConsSpeed < 240) {
				poopConsSpeed ++;
			}
		}
		if (Input.GetKey ("w")) {
			if (poopSizeSpeed > 0) {
				poopSizeSpeed --;
			}
			if (poopConsSpeed > 0) {
				poopConsSpeed --;
			}
		}

		if (Input.GetKeyDown ("space")) {
			heroAnim.SetBool ("Prepare",true);
			heroAnim.SetBool ("Shoot",false);
		}
		if (Input.GetKeyUp ("space")) {
			heroAnim.SetBool ("Prepare",false);
			heroAnim.SetBool ("Shoot",true);		
		}

		if (Input.GetKeyDown ("f")) {
			heroAnim.SetBool ("Prepare",true);
			heroAnim.SetBool ("Shoot",false);
		}
		if (Input.GetKeyUp ("f")) {
			heroAnim.SetBool ("Prepare",false);
			heroAnim.SetBool ("Shoot",true);		
		}

		if (Input.GetKeyUp ("space")) {
			// The fart plays on every release, even when no poops are left.
			if (fartSound.GetComponent <AudioSource> ().isPlaying == false) {
				fartSound.GetComponent <AudioSource> ().Play();
			}
			// A projectile is spawned only while ammo is left.
			if (poopsAmount > 0) {
				poopsAmount--;
			GameObject currentPoop = Instantiate(daPoo,poopDispenser.transform.position,Quaternion.identity) as GameObject;
			// Scale is 0.1 plus size over 1000: no charge gives 0.1, and a full charge of 120
			// gives 0.22 on each axis.
			currentPoop.transform.localScale = new Vector3 (poopSize/1000+0.1f,poopSize/1000+0.1f,poopSize/1000+0.1f);
			currentPoop.GetComponent<Rigidbody>().mass = poopCons;
			}
		}

		if (Input.GetKeyUp ("f") && bombAmount > 0) {
			bombAmount--;
			// Firing a bomb also shows the bomb cross mark on the to-poo list.
			toPooList.GetComponent <toPooScript>().Cross_theBomb.active = true;
			GameObject currentPoop = Instantiate(daBomb,poopDispenser.transform.position,Quaternion.identity) as GameObject;
			currentPoop.GetComponent<Rigidbody>().mass = poopCons;
		}

		// A downward force of 1000 is added every frame, whatever the input.
		rb.AddForce (transform.up * -1000);
	}

	void FixedUpdate () {

	}
}
