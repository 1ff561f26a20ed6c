/*
 * Tracks achievement progress and reveals the matching UI marks. Start hides every unlock and
 * cross object, then Update, once per frame, counts objects tagged "Achievs", reads combo and
 * totalScore from the scoreScript on the ScoreBoard object, and checks the public flags and
 * counters that other scripts set. When a threshold or flag is met, the matching object is
 * activated and, for unlocks, its Allow_ flag is set. Nothing here hides them again or clears a
 * flag, so shown progress only moves forward while this component lives.
 */
using UnityEngine;

public class toPooScript : MonoBehaviour {
	public GameObject black;
	public GameObject listImage;
	bool MenuOn;

/// <summary>
/// Counters written by other scripts and only compared here: binCount and soupCount at 3, pplCount
/// at 10, 20 and 50.
/// </summary>
public int binCount;
/// <summary>
/// Overwritten every frame by Update with the tag count, so any value set from outside is lost on
/// the next frame.
/// </summary>
public int achievCount;
public int soupCount;
public int pplCount;




public bool inTheBin;
public bool ThreexBin;
public bool SoupPoop;
public bool GotIcecream;
public bool gotCans;
public bool gotBox;
public bool bounceBox;
public bool bounceBin;
public bool gotBaby;
public bool gotMommy;
public bool gotTaxi;
public bool gotTaxiBounce;
public bool haveBounced;
public bool gotHipster;
public bool gotUmbrella;
public bool gotKid;
public bool gotSoupMan;
public bool gotPunk;
/// <summary>
/// Allow_ flags are only ever set to true, in Update, as achievCount passes each step.
/// </summary>
public bool Allow_15Poops;
public bool Allow_25Poops;
public bool Allow_2xPpl;
public bool Allow_4xPpl;
public bool Allow_theBomb;

/// <summary>
/// Looked up by name once in Start; Update reads scoreScript from it every frame, so the scene
/// needs an object named "ScoreBoard" carrying that component or Update throws.
/// </summary>
GameObject scoreBoard;
GameObject unlockedFX;

public GameObject Cross_inTheBin;
public GameObject Cross_ThreeinBin;
public GameObject Cross_SoupPoop;
public GameObject Cross_ThreeSoup;
public GameObject Cross_Icecream;
public GameObject Cross_100;
public GameObject Cross_200;
public GameObject Cross_500;
public GameObject Cross_1500;
public GameObject Cross_2500;
public GameObject Cross_5000;
public GameObject Cross_10000;
public GameObject Cross_3xCombo;
public GameObject Cross_5xCombo;
public GameObject Cross_10xCombo;
public GameObject Cross_10Ppl;
public GameObject Cross_20Ppl;
public GameObject Cross_50Ppl;
public GameObject Cross_Cans;
public GameObject Cross_BoxBounce;
public GameObject Cross_Box;
public GameObject Cross_BinBounce;
public GameObject Cross_Baby;
public GameObject Cross_Mommy;
public GameObject Cross_BabyMommy;
public GameObject Cross_Taxi;
public GameObject Cross_TaxiBounce;
public GameObject Cross_Hipster;
public GameObject Cross_Umbrella;
public GameObject Cross_Kid;
public GameObject Cross_SoupMan;
public GameObject Cross_Punk;
public GameObject Cross_theBomb;

public GameObject Unlock_15Poops;
public GameObject Unlock_25Poops;
public GameObject Unlock_2xPpl;
public GameObject Unlock_4xPpl;
public GameObject Unlock_theBomb;



	// Use this for initialization
	void Start () {
		unlockedFX = GameObject.Find ("unlockedFX");
		scoreBoard = GameObject.Find("ScoreBoard");

		// Every Unlock_ and Cross_ field must be assigned in the Inspector, or Start throws here.
		// They begin hidden and appear only once earned.
		Unlock_15Poops.active = false;
		Unlock_25Poops.active = false;
		Unlock_2xPpl.active = false;
		Unlock_4xPpl.active = false;
		Unlock_theBomb.active = false;

		Cross_Taxi.active = false;
		Cross_TaxiBounce.active = false;
		Cross_BabyMommy.active = false;
		Cross_Mommy.active = false;
		Cross_Baby.active = false;
		Cross_inTheBin.active = false;
		Cross_ThreeinBin.active = false;
		Cross_SoupPoop.active = false;
		Cross_Icecream.active = false;
		Cross_ThreeSoup.active = false;
		Cross_10Ppl.active = false;
		Cross_20Ppl.active = false;
		Cross_50Ppl.active = false;
		Cross_Cans.active = false;
		Cross_Box.active = false;
		Cross_BoxBounce.active = false;
		Cross_BinBounce.active = false;
		Cross_Hipster.active = false;
		Cross_Umbrella.active = false;
		Cross_Kid.active = false;
		Cross_SoupMan.active = false;
		Cross_Punk.active = false;
		Cross_theBomb.active = false;

		Cross_100.active = false;
		Cross_200.active = false;
		Cross_500.active = false;
		Cross_1500.active = false;
		Cross_2500.active = false;
		Cross_5000.active = false;
		Cross_10000.active = false;

		Cross_3xCombo.active = false;
		Cross_5xCombo.active = false;
		Cross_10xCombo.active = false;


}
	
	// Update is called once per frame
	void Update () {

		// FindGameObjectsWithTag returns only active objects, so inactive tagged objects are not
		// counted.
		GameObject[] Achievs = GameObject.FindGameObjectsWithTag("Achievs");
		achievCount = Achievs.GetLength(0);
		// Unlocks come every four achievements: at 4, 8, 12, 16 and 20. For example, an
		// achievCount of 9 passes the checks for more than 3 and more than 7, so 15 and 25 poops
		// unlock, but 2x people does not.
		if(achievCount > 3){
			Unlock_15Poops.active = true;
			Allow_15Poops = true;

		}
		if(achievCount > 7){
			Unlock_25Poops.active = true;
			Allow_25Poops = true;
		}
		if(achievCount > 11){
			Unlock_2xPpl.active = true;
			Allow_2xPpl = true;
		}
		if(achievCount > 15){
			Unlock_4xPpl.active = true;
			Allow_4xPpl = true;
		}
		if(achievCount > 19){
			Unlock_theBomb.active = true;
			Allow_theBomb = true;
		}



		// Each test is one below its round number, so reaching exactly 10 people counts.
		if(pplCount > 9){
			Cross_10Ppl.active = true;
		}
		if(pplCount > 19){
			Cross_20Ppl.active = true;
		}
		if(pplCount > 49){
			Cross_50Ppl.active = true;
		}

		// A combo of 5 passes the checks for more than 2 and more than 4, marking both the 3x and
		// 5x crosses.
		if(scoreBoard.GetComponent<scoreScript>().combo > 2){
			Cross_3xCombo.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().combo > 4){
			Cross_5xCombo.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().combo > 9){
			Cross_10xCombo.active = true;
		}
		// A totalScore of exactly 100 passes this check, since it only needs to exceed 99.
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 99){
			Cross_100.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 199){
			Cross_200.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 499){
			Cross_500.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 1499){
			Cross_1500.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 2499){
			Cross_2500.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 4999){
			Cross_5000.active = true;
		}
		if(scoreBoard.GetComponent<scoreScript>().totalScore > 9999){
			Cross_10000.active = true;
		}


	
		if(inTheBin){
			Cross_inTheBin.active = true;
		}
// ThreexBin latches once binCount reaches 3 and stays true even if binCount later drops.
if(binCount > 2){
	ThreexBin = true;
}
		if(ThreexBin){
			Cross_ThreeinBin.active = true;
		}
		if(SoupPoop){
			Cross_SoupPoop.active = true;
		}
		if(GotIcecream){
			Cross_Icecream.active = true;
		}
		if(soupCount > 2){
			Cross_ThreeSoup.active = true;
		}
		if(gotCans){
			Cross_Cans.active = true;
		}
		if(gotBox){
			Cross_Box.active = true;
		}
		if(bounceBox){
			Cross_BoxBounce.active = true;
		}
		if(bounceBin){
			Cross_BinBounce.active = true;
		}
		if(gotBaby){
			Cross_Baby.active = true;
		}
		if(gotMommy){
			Cross_Mommy.active = true;
		}
		// Combined crosses need both flags. The taxi bounce also needs haveBounced, which is set
		// elsewhere.
		if(gotBaby && gotMommy){
			Cross_BabyMommy.active = true;
		}
		if(gotTaxi){
			Cross_Taxi.active = true;
		}
		if(gotTaxi && haveBounced){
			Cross_TaxiBounce.active = true;
		}
		if(gotHipster){
			Cross_Hipster.active = true;
		}
		if(gotUmbrella){
			Cross_Umbrella.active = true;
		}
		if(gotKid){
			Cross_Kid.active = true;
		}
		if(gotSoupMan){
			Cross_SoupMan.active = true;
		}
		if(gotPunk){
			Cross_Punk.active = true;
		}







	}
}
