using UnityEngine;
using UnityEngine.UI;

public class scoreScript : MonoBehaviour {

    Text scoreText;
    Text comboText;
    public int totalScore;
    public int combo;

    public int scoreValue;
	// Use this for initialization
	void Start ()
    {
        scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        comboText = GameObject.Find("Combo").GetComponent<Text>();
	}

    // Update is called once per frame
    void FixedUpdate ()
    {
        // The labels are refreshed on every physics step.
        scoreText.text = "" + totalScore;
        comboText.text = "x" + combo;

	}

    //When head is hit this score is called.
    public void HeadHit()
    {
        // The combo goes up before scoring, so a chain of three 5-point hits gives 5 + 10 + 15.
        combo++;
        //if combo is above 1 score will be multiplied by combo count.
        if(combo > 1)
        {
            totalScore = totalScore + (scoreValue * combo);
        }
        else
        {
            totalScore = totalScore + scoreValue;
        }
    }
          
    }
