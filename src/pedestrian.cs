/*
 * Moves one street character back and forth between a left and a right marker, and turns it into a
 * fleeing runner once its head is hit. Type flags set in the inspector pick its speed and
 * animation, and after a head hit they report the matching task to the to-poo list. While it runs,
 * a coroutine swings both markers forward and back in z so the path zigzags. When it hits a tagged
 * collider it is destroyed and leaves a ragdoll, and for some types it asks the AI holder to
 * replenish that type.
 */
using UnityEngine;
using System.Collections;

public class pedestrian : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	public float speed;
	bool goLeft;
	float directionDecide;
	public Animator anim;
	public GameObject headCollider;
	public bool run;
	bool canRun = true;
	bool moveUp;
	bool moveDown;
	/// <summary>
	/// Outer and inner targets are the starting marker positions shifted 10 units back and forward
	/// in z; RunSideways moves the markers between them.
	/// </summary>
	Vector3 leftOuterPos;
	Vector3 rightOuterPos;
	Vector3 leftInnerPos;
	Vector3 rightInnerPos;
	public GameObject ragdoll;
	public GameObject model;

	public GameObject myPoo;
	public GameObject middle;
	GameObject aiHolder;
	GameObject toPooList;
	GameObject mySoup;
	public GameObject mySign;
	public GameObject footstepsFX;
	GameObject hitTree;
	public bool sendCop;


	public bool testing;
	public bool stationery;

	public bool isNormal;
	public bool isMommyPram;
	public bool isPedestrian;
	public bool isBiker;
	public bool isKid;
	public bool isUmbrellaLady;
	public bool isSoupGuy;
	public bool isTaxi;
	public bool isCop;
	public bool isPunk;
	public bool isHipster;
	public bool isConstruction;
	public bool isUmbrella;

	// Use this for initialization
	void Start () {
		if (isSoupGuy == true) {
			mySign.active = false;
		}
		hitTree = GameObject.Find ("hitTree");
		toPooList = GameObject.Find ("ToPooList");
		aiHolder = GameObject.Find ("AI");
		mySoup = GameObject.Find ("soup");
		myPoo.active = false;
		leftOuterPos = new Vector3(left.transform.position.x,left.transform.position.y,left.transform.position.z-10);
		rightOuterPos = new Vector3(right.transform.position.x,right.transform.position.y,right.transform.position.z-10);
		leftInnerPos = new Vector3(left.transform.position.x,left.transform.position.y,left.transform.position.z+10);
		rightInnerPos = new Vector3(right.transform.position.x,right.transform.position.y,right.transform.position.z+10);
		canRun = true;
		run = false;
		// Stationary characters keep their placed position; the others start at a random x along
		// the street.
		if (!stationery) {
				transform.localPosition = new Vector3 (Random.Range (11, -11), 0.1f, 0);		
		}
		// A negative roll makes the character walk toward the left marker first.
		directionDecide = Random.Range (10, -10);
		if (directionDecide < 0) {
			goLeft = true;
		} else {
			goLeft = false;
		}

		if (isPedestrian == true) {
			speed = Random.Range(0.5f,0.8f);
		}

		if (isMommyPram == true) {
			speed = Random.Range(0.5f,0.8f);
			anim.SetBool ("mommyPram",true);
		}

		if (isUmbrellaLady == true) {
			speed = Random.Range(0.5f,0.8f);
			anim.SetBool ("umbrella",true);
		}

		

		if (isBiker == true) {
			anim.SetBool ("Bike",true);
			speed = Random.Range(1.5f,1.8f);
		}

		if (isKid == true) {
			anim.SetBool ("kid",true);
			speed = 0f;
		}

		if (isSoupGuy == true) {
			anim.SetBool ("soupGuy",true);
			speed = 0f;
		}

		// The flags are checked in this order, so if more than one is set the last matching one
		// decides the speed.
		if (isTaxi == true) {
			anim.SetBool ("Bike",true);
			speed = 4f;
		}

		if (isCop == true) {
			anim.SetBool ("Bike",true);
			speed = 0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (run == true && !footstepsFX.GetComponent <AudioSource> ().isPlaying) {
			footstepsFX.GetComponent <AudioSource> ().Play ();
		}

		if (isSoupGuy == true ) {
			// The soup guy only gets up once his sitting state is playing and the soup has been
			// hit, and his sign is shown as he runs.
			if (anim.GetCurrentAnimatorStateInfo (0).IsName ("SoupGuySit") && mySoup.GetComponent <shockwave> ().soupHit == true) {
				run = true;
				mySign.active = true;
			}
		}

		if (isCop == true) {
			if (Input.GetKeyDown ("p")) {
				sendCop = true;
			}		
		}

		// A sent cop walks to the middle marker. Speed is set to 4 only after the first step, so
		// on that first frame a cop still moves at its starting speed of 0.
		if (sendCop == true) {
			transform.position = Vector3.MoveTowards (transform.position, middle.transform.position, speed * Time.deltaTime);
			transform.LookAt (middle.transform.position);
			speed = 4f;
		}

		if (headCollider.GetComponent <headCollider> ().headHit == true) {
			run = true;
			myPoo.active = true;
		}

		// canRun latches this block, so the run setup and the RunSideways loop start only once
		// even though run stays true.
		if (run == true && canRun == true) {
			stationery = false;
			canRun = false;
			speed = 4f;
			anim.SetBool("Run",true);
			StartCoroutine ("RunSideways");
		}
		float distLeft = Vector3.Distance(transform.position, left.transform.position);
		float distRight = Vector3.Distance(transform.position, right.transform.position);

		// Coming within 1 unit of a marker flips the direction, which keeps the walk bouncing
		// between the two.
		if (distRight < 1) {
			goLeft = true;
		}
		if (distLeft < 1) {
			goLeft = false;
		}
		if (goLeft == true) {
			if (stationery == false) {
				transform.position = Vector3.MoveTowards (transform.position, left.transform.position, speed * Time.deltaTime);
				transform.LookAt (left.transform.position);
			}
		} else {
			if (stationery == false) {
				transform.position = Vector3.MoveTowards (transform.position, right.transform.position, speed * Time.deltaTime);
				transform.LookAt (right.transform.position);
			}
		}
		// Markers move at four times the walking speed, for example 16 units per second once
		// running at 4.
		if (moveUp == true) {
			left.transform.position = Vector3.MoveTowards(left.transform.position,leftOuterPos,speed*4*Time.deltaTime);
			right.transform.position = Vector3.MoveTowards(right.transform.position, rightOuterPos,speed*4*Time.deltaTime);
		} 
		if (moveDown == true) {
			left.transform.position = Vector3.MoveTowards(left.transform.position,leftInnerPos,speed*4*Time.deltaTime);
			right.transform.position = Vector3.MoveTowards(right.transform.position, rightInnerPos,speed*4*Time.deltaTime);
		}




		// These flags are set again every frame after the hit, and only those matching the type
		// flags are touched.
		if (headCollider.GetComponent <headCollider> ().headHit == true) {
			if (isMommyPram == true) {
				toPooList.GetComponent <toPooScript>().gotMommy = true;
			}
			if (isTaxi == true) {
				toPooList.GetComponent <toPooScript>().gotTaxi = true;
			}
			if (isHipster == true) {
				toPooList.GetComponent <toPooScript>().gotHipster = true;
			}
			if (isUmbrella == true) {
				toPooList.GetComponent <toPooScript>().gotUmbrella = true;
			}
			if (isKid == true) {
				toPooList.GetComponent <toPooScript>().gotKid = true;
			}
			if (isSoupGuy == true) {
				toPooList.GetComponent <toPooScript>().gotSoupMan = true;
			}
			if (isPunk == true) {
				toPooList.GetComponent <toPooScript>().gotPunk = true;
			}
		}
	}




	/// <summary>
	/// Moves outward for one second and inward for one, then starts itself again, so the swing
	/// repeats until the object is destroyed.
	/// </summary>
	IEnumerator RunSideways () {
		moveUp = true;
		moveDown = false;
		yield return new WaitForSeconds (1f);
		moveUp = false;
		moveDown = true;
		yield return new WaitForSeconds (1f);
		StartCoroutine ("RunSideways");
	
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "colliderObjects") {
			if (run == true) {
				// Destroy takes effect at the end of the frame, so the sound, ragdoll and
				// replenish calls below still run.
				Destroy (gameObject);
				footstepsFX.GetComponent <AudioSource> ().Stop ();
				hitTree.GetComponent <AudioSource>().Play();
				Instantiate (ragdoll, model.transform.position, model.transform.rotation);

				if (isMommyPram == true){

					aiHolder.GetComponent<replenish>().ReplenishMommy();
				}
				
				if (isHipster == true){
					
					aiHolder.GetComponent<replenish>().ReplenishHipster();
				}
				
				if (isPunk == true){
					
					aiHolder.GetComponent<replenish>().ReplenishPunk();
				}
				
				if (isUmbrella == true){
					
					aiHolder.GetComponent<replenish>().ReplenishUmbrella();
				}
				
				if (isConstruction == true){
					
					aiHolder.GetComponent<replenish>().ReplenishConstruction();
				}
				if (isBiker == true){
					
					aiHolder.GetComponent<replenish>().ReplenishBiker();
				}
				if (isTaxi == true){
					
					aiHolder.GetComponent<replenish>().ReplenishTaxi();
				}
			}
		}
		// People colliders end a character whether or not it is running, and nothing is
		// replenished.
		if (other.gameObject.tag == "colliderPeople") {
			Destroy (gameObject);
			footstepsFX.GetComponent <AudioSource> ().Stop ();
			hitTree.GetComponent <AudioSource>().Play();
			Instantiate (ragdoll, model.transform.position, model.transform.rotation);		
		}
	}
}
