/*
 * Reacts when an object tagged poo collides with this one. It spawns the shockWave prefab here and
 * destroys the poo. Then, for each type flag that is set, it sets the scoreboard's scoreValue,
 * calls HeadHit, and updates flags and counters on the toPooScript of ToPooList. If several flags
 * are set, each one scores separately and raises combo again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shockwave : MonoBehaviour {
    
    public GameObject shockWave;
    GameObject scoreBoard;
    int value;

    public bool isSoup;
    public bool isBin;
    public bool isBox;
    public bool isBaby;

    public bool soupHit;
    GameObject toPooList;


	// Use this for initialization
	void Start ()
    {
        scoreBoard = GameObject.Find("ScoreBoard");
        toPooList = GameObject.Find("ToPooList");
	}

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Keeps soupHit true for half a second after a soup hit.
    /// </summary>
    IEnumerator SoupSequence()
    {
        soupHit = true;
        yield return new WaitForSeconds(.5f);
        soupHit = false;

    }

    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "poo")
        {
            print("poo landed");

            Instantiate(shockWave, transform.position, transform.rotation);
            // Destroy takes effect after the current frame, so the pooGenics lookups below can
            // still read the poo's haveBounced.
            Destroy(col.gameObject);

            if(isSoup)
            {
                value = 5;//Soup man has been pooped on.
                // scoreValue must be set before HeadHit, which adds it multiplied by the raised
                // combo. For example, starting from combo 0, a soup hit adds 5 at combo 1, and a
                // following bin hit adds 2 × 2 = 4.
                scoreBoard.GetComponent<scoreScript>().scoreValue = value;
                scoreBoard.GetComponent<scoreScript>().HeadHit();
                toPooList.GetComponent<toPooScript>().SoupPoop = true;
                toPooList.GetComponent<toPooScript>().soupCount++;
                // Stopping the running sequence first restarts the half-second window on a repeat
                // hit, so an earlier sequence cannot clear soupHit early.
                StopCoroutine("SoupSequence");
                StartCoroutine("SoupSequence");
                

            }

            if (isBin)
            {
                toPooList.GetComponent<toPooScript>().binCount++;
                toPooList.GetComponent<toPooScript>().inTheBin = true;
                value = 2;//A bin has been hit.
                scoreBoard.GetComponent<scoreScript>().scoreValue = value;
                scoreBoard.GetComponent<scoreScript>().HeadHit();
                if(col.gameObject.GetComponent<pooGenics>().haveBounced)
                {
                    toPooList.GetComponent<toPooScript>().bounceBin = true;
                }

            }

            if(isBox)
            {
                toPooList.GetComponent<toPooScript>().gotBox = true;
                if (col.gameObject.GetComponent<pooGenics>().haveBounced)
                {
                    toPooList.GetComponent<toPooScript>().bounceBox = true;
                }
                value = 2;//A box has been hit.
                scoreBoard.GetComponent<scoreScript>().scoreValue = value;
                scoreBoard.GetComponent<scoreScript>().HeadHit();
            }

            if (isBaby)
            {
                toPooList.GetComponent<toPooScript>().gotBaby = true;
                value = 15;//A baby has been hit.
                scoreBoard.GetComponent<scoreScript>().scoreValue = value;
                scoreBoard.GetComponent<scoreScript>().HeadHit();
            }

        }



    }
}
