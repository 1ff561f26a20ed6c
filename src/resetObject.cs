using UnityEngine;

/// <summary>
/// Puts a prop back where it started on every frame that the menu's reset flag is set.
/// </summary>
public class resetObject : MonoBehaviour {

    GameObject canvas;
    Vector3 startPos;
    Quaternion startRot;

	// Use this for initialization
	void Start () {
        startRot = transform.rotation;
        startPos = transform.position;
        canvas = GameObject.Find("Canvas");
	}
	
	// Update is called once per frame
	void Update () {
        //Resets items backs to their initial positions when reset is true.
        if (canvas.GetComponent<menuController>().reset)
        {
            transform.position = startPos;
            transform.rotation = startRot;
            // Velocity is cleared as well, so the prop does not keep moving after it is placed
            // back.
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
		
	}
}
