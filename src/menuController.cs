/*
 * Drives the menus and the round cycle. It keeps the to-poo list off screen until it is opened and
 * fades the music with the scoreboard combo. Once the hero runs out of poops it shows the end
 * screen. On Restart it refills ammo, clears the score and respawns people. Restart and the
 * out-of-ammo check share the canRestart latch, so each empty round triggers the end sequence
 * once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class menuController : MonoBehaviour {
	GameObject toPooList;
	Vector3 poolistPos;
	public GameObject topooButton;
	public GameObject endScreen;
	GameObject hero;
	GameObject scoreBoard;
	GameObject scoreText;
	GameObject comboText;
	Text endScore;
	GameObject AI;
	public bool reset;

	public bool canRestart = true;
	GameObject startGraphic;
	GameObject music;

	// Use this for initialization
	void Start () {
		music = GameObject.Find ("music");
		startGraphic = GameObject.Find ("StartMenu");
		AI = GameObject.Find ("AI");
		endScore = GameObject.Find ("EndScore").GetComponent <Text>();
		scoreText = GameObject.Find ("ScoreText");
		comboText = GameObject.Find ("Combo");
		scoreBoard = GameObject.Find ("ScoreBoard");
		hero = GameObject.Find ("Hero");
		toPooList = GameObject.Find ("ToPooList");

		// The position is saved before Close moves the list away, so Open can bring it back.
		poolistPos = toPooList.transform.position;
		topooButton.active = false;
		Close ();
	}
	
	// Update is called once per frame
	void Update () {

			// The checks climb in order and the last true one wins: a combo of 3 passes the first
			// two and ends at 0.5.
			if (scoreBoard.GetComponent <scoreScript> ().combo > 1) {
				music.GetComponent <AudioSource>().volume = 0.2f;
			}
			if (scoreBoard.GetComponent <scoreScript> ().combo > 2) {
				music.GetComponent <AudioSource>().volume = 0.5f;
			}
			if (scoreBoard.GetComponent <scoreScript> ().combo > 3) {
				music.GetComponent <AudioSource>().volume = 0.7f;
			}
			if (scoreBoard.GetComponent <scoreScript> ().combo > 4) {
				music.GetComponent <AudioSource>().volume = 1f;
			}

			// Music plays only while the combo is above 1 and stops as soon as it drops back.
			if (scoreBoard.GetComponent <scoreScript> ().combo > 1) {
				if (music.GetComponent <AudioSource>().isPlaying == false) {
					music.GetComponent <AudioSource>().Play();
				}
			} else {
				music.GetComponent <AudioSource>().Stop();
			}

		// canRestart is cleared at once so the coroutine starts only one time per empty round;
		// Restart sets it again.
		if (hero.GetComponent <playerController>().poopsAmount < 1 && canRestart == true) {
			canRestart = false;
				StartCoroutine("RestartSequence");
			}

		if (hero.GetComponent <playerController>().poopsAmount > 0) {
			endScreen.active = false;
			comboText.active = true;
			scoreText.active = true;
		}
	}

	IEnumerator RestartSequence () {
		yield return new WaitForSeconds(2f);

		endScreen.active = true;
		comboText.active = false;
		scoreText.active = false;
		endScore.text = "" +scoreBoard.GetComponent<scoreScript>().totalScore;
	}

	IEnumerator RestartGame(){
		// reset stays true for half a second so objects with deleteOnReset, which poll this flag,
		// destroy themselves before the AI is refilled.
		reset = true;
		yield return new WaitForSeconds (0.5f);
		reset = false;
		AI.GetComponent <replenish>().ReplenishAll();
		// With the 2x upgrade one extra batch is added. With 4x, three are added, whatever the 2x
		// flag says.
		if (toPooList.GetComponent <toPooScript>().Allow_2xPpl == true && toPooList.GetComponent <toPooScript>().Allow_4xPpl == false) {
			//2x Catchers
			AI.GetComponent <replenish>().ReplenishExtras();
		}
		
		if (toPooList.GetComponent <toPooScript>().Allow_4xPpl == true) {
			//4x Catchers
			AI.GetComponent <replenish>().ReplenishExtras();
			AI.GetComponent <replenish>().ReplenishExtras();
			AI.GetComponent <replenish>().ReplenishExtras();
		}
	}

	public void StartGame () {
		startGraphic.active = false;
	}

	public void Restart () {
		StartCoroutine ("RestartGame");
		
		if (toPooList.GetComponent <toPooScript>().Allow_15Poops == false) {
			hero.GetComponent <playerController>().poopsAmount = 10;
		}
		
		// Later checks overwrite earlier ones, so the 25 upgrade gives 25 poops.
		if (toPooList.GetComponent <toPooScript>().Allow_15Poops == true && toPooList.GetComponent <toPooScript>().Allow_25Poops == false) {
			hero.GetComponent <playerController>().poopsAmount = 15;
		}
		
		if (toPooList.GetComponent <toPooScript>().Allow_25Poops == true) {
			hero.GetComponent <playerController>().poopsAmount = 25;
		}
		
		if (toPooList.GetComponent <toPooScript>().Allow_theBomb == true) {
			hero.GetComponent <playerController>().bombAmount = 5;
		}
		
		scoreBoard.GetComponent<scoreScript>().totalScore = 0;
		scoreBoard.GetComponent<scoreScript>().combo = 0;

		canRestart = true;
	}

	public void Open () {
		toPooList.transform.position = poolistPos;
		topooButton.active = false;
	}

	public void Close () {
		toPooList.transform.position = new Vector3 (9999,9999,9999);
		topooButton.active = true;
	}
}
