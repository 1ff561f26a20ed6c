using UnityEngine;

public class deleteOnReset : MonoBehaviour {
	GameObject canvas;

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find ("Canvas");
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, because the menu's reset flag stays true for only half a second.
		if (canvas.GetComponent <menuController>().reset == true){
			Destroy (gameObject);
		}
	}
}
