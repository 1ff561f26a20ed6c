using UnityEngine;

/// <summary>
/// A single thrown dropping: it rises and drifts away from the screen until its first collision,
/// then stops both motions and handles the hit.
/// </summary>
public class pooGenics : MonoBehaviour {

    GameObject hero;
    bool up;
    bool far;
    Vector3 rotate;
    public GameObject squishedPoo;
    GameObject indicator;
    float zPosInd;
    GameObject scoreBoard;
    bool restrict = true;
    public bool haveBounced;
    GameObject toPooList;
    public bool isBomb;
    public GameObject miniPoos;
    public bool isMiniPoo;
    GameObject pooSlap;
    GameObject roadSlap;
    GameObject explosionFX;


	// Use this for initialization
	void Start ()
    {
        explosionFX = GameObject.Find("explosionFX");
        roadSlap = GameObject.Find("roadSlap");
        pooSlap = GameObject.Find("pooSlap");
        toPooList = GameObject.Find("ToPooList");
        scoreBoard = GameObject.Find("ScoreBoard");
        indicator = GameObject.Find("Indicator");
        // Random spin axis; each component lies in -500 to 500, and only the direction matters
        // since the angle is set separately in FixedUpdate.
        rotate = new Vector3(Random.Range(-500f, 500f), Random.Range(-500, 500f), Random.Range(-500, 500f));
        hero = GameObject.Find("Hero");
        up = true;
        far = true;
        // The indicator's z is the nearest depth a dropping may sit at until it first collides.
        zPosInd = indicator.transform.position.z;
	}
	
	// Update is called once per frame
	void Update ()
    {
       
        // Wind is applied every frame along the dropping's own right axis, so its direction turns
        // with the spin.
        GetComponent<Rigidbody>().AddForce(transform.right * hero.GetComponent<playerController>().windSpeed);

        // Clamps the dropping so it never comes closer to the screen than the indicator while
        // still in flight.
        if (transform.position.z < zPosInd && restrict)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, zPosInd);
        }

    }
    

    void FixedUpdate()
    {
        //Moves upwards at a fixed rate until it collides with top
        //barrier.
        if (up)
        {
            transform.Translate(Vector3.up * Time.deltaTime * 6f, Space.World);
            transform.Rotate(rotate, 200 * Time.deltaTime, Space.World);
        }

        //Moves backwards from the screen.
        if (far)
        {
            //move away from screen at a fixed rate.
            transform.Translate(Vector3.forward * Time.deltaTime * -GetComponent<Rigidbody>().mass / 25, Space.World);

        }



    }

    //Collision updates so floor collision only happens when collision with
    //top barrier does not happen.
    void OnCollisionEnter(Collision col)
    {
        print("IT WORKED");
        // After any collision the scripted rise, drift and depth clamp stop, leaving only physics
        // and wind.
        far = false;
        up = false;
        restrict = false;

        if (col.gameObject.tag != "floor")
        {
            pooSlap.GetComponent<AudioSource>().Play();
        }
        if (col.gameObject.tag == "floor")
        {
            roadSlap.GetComponent<AudioSource>().Play();
            // The squished copy sits at a fixed road height of -2.25, whatever the height of the
            // impact.
            Instantiate(squishedPoo, new Vector3(transform.position.x, -2.25f, transform.position.z), Quaternion.identity);
            
            Destroy(gameObject);
            // Landing on the road breaks the combo and clears the baby, mommy and bounce flags on
            // the list.
            scoreBoard.GetComponent<scoreScript>().combo = 0;
            toPooList.GetComponent<toPooScript>().gotBaby = false;
            toPooList.GetComponent<toPooScript>().gotMommy = false;
            toPooList.GetComponent<toPooScript>().haveBounced = false;
        }
       
        //If the poo hits the bouncer then take note of it so we dont have 
        //our score compromised.
        if (col.gameObject.tag == "Bouncer")
        {
            haveBounced = true;
            // The flag is set both here and on the list, because the bin and box scores read this
            // dropping's own copy.
            toPooList.GetComponent<toPooScript>().haveBounced = true;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "floor" && isBomb)
        {
            explosionFX.GetComponent<AudioSource>().Play();

            // A bomb bursts into 100 mini droppings at the point where it meets the floor trigger.
            for (int i = 0; i < 100; i++)
            {
                Instantiate(miniPoos, transform.position, Quaternion.identity);
            }
        }
    }
}
