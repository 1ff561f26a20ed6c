using UnityEngine;

public class miniPoos : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Flings the piece in a random direction at speed 15.
		GetComponent <Rigidbody>().velocity = Random.onUnitSphere * 15;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
