using UnityEngine;

public class generalStuff : MonoBehaviour {
	public GameObject canvas;

	// Use this for initialization
	void Start () {
		// Turns the assigned canvas on at scene start, whatever its saved state was.
		canvas.active = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
