/*
 * Spawns copies of the assigned prefabs, mostly at this object's x and y with a random depth and
 * no rotation. The R key and ReplenishExtras spawn the same six prefabs, while ReplenishAll also
 * adds the taxi, kid and soup man, whose positions are partly or fully fixed.
 */
using UnityEngine;

public class replenish : MonoBehaviour {

    public GameObject mommyPram;
    public GameObject Hipster;
    public GameObject Punk;
    public GameObject Umbrella;
    public GameObject Construction;
    public GameObject Biker;
    public GameObject Taxi;
    public GameObject Kid;
    public GameObject SoupMan;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Pressing R makes the same six calls as ReplenishExtras, so the taxi, kid and soup man
        // are never spawned from here.
        if (Input.GetKeyDown("r"))
        {
            ReplenishMommy();
            ReplenishHipster();
            ReplenishBiker();
            ReplenishConstruction();
            ReplenishPunk();
            ReplenishUmbrella();
        }
	}

    /// <summary>
    /// Calls all nine spawners; Instantiate only adds objects, so each call adds one more of every
    /// prefab on top of any already in the scene.
    /// </summary>
    public void ReplenishAll()
    {
        ReplenishMommy();
        ReplenishHipster();
        ReplenishBiker();
        ReplenishConstruction();
        ReplenishPunk();
        ReplenishUmbrella();
        ReplenishTaxi();
        ReplenishKid();
        ReplenishSoupMan();


    }

    public void ReplenishExtras()
    {
        ReplenishMommy();
        ReplenishHipster();
        ReplenishBiker();
        ReplenishConstruction();
        ReplenishPunk();
        ReplenishUmbrella();
    }

    public void ReplenishMommy()
    {
        // The depth comes from Random.Range with -1.5 and -6.7 as its bounds, so copies from this
        // spawner share its x and y and differ only in z.
        Instantiate(mommyPram, new Vector3(transform.position.x, transform.position.y, Random.Range(-1.5f, -6.7f)), Quaternion.identity);
    }
    public void ReplenishHipster()
    {
        Instantiate(Hipster, new Vector3(transform.position.x, transform.position.y, Random.Range(-1.5f, -6.7f)), Quaternion.identity);
    }
    public void ReplenishPunk()
    {
        Instantiate(Punk, new Vector3(transform.position.x, transform.position.y, Random.Range(-1.5f, -6.7f)), Quaternion.identity);
    }
    public void ReplenishUmbrella()
    {
        Instantiate(Umbrella, new Vector3(transform.position.x, transform.position.y, Random.Range(-1.5f, -6.7f)), Quaternion.identity);
    }
    public void ReplenishConstruction()
    {
        Instantiate(Construction, new Vector3(transform.position.x, transform.position.y, Random.Range(-1.5f, -6.7f)), Quaternion.identity);
    }
    public void ReplenishBiker()
    {
        // The biker uses a fixed height of -0.96 instead of this spawner's y.
        Instantiate(Biker, new Vector3(transform.position.x, -0.96f, Random.Range(-1.5f, -6.7f)), Quaternion.identity);
    }
    public void ReplenishTaxi()
    {
        // The taxi has no random depth and always appears at z -8.24.
        Instantiate(Taxi, new Vector3(transform.position.x, transform.position.y, -8.24f), Quaternion.identity);
    }
    public void ReplenishKid()
    {
        // The kid and the soup man ignore this object's transform and appear at fixed world
        // positions.
        Instantiate(Kid, new Vector3(0.52f, -1.35f, -2.08f), Quaternion.identity);
    }

    public void ReplenishSoupMan()
    {
        Instantiate(SoupMan, new Vector3(0.388f, -1.35f, -1.21f), Quaternion.identity);
    }
}
