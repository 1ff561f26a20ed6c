using UnityEngine;

public class antiRotation : MonoBehaviour {
	Quaternion myRot;

	// Use this for initialization
	void Start () {
		// Locks in the starting world rotation, so a rotating parent never turns this object.
		myRot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = myRot;
	}
}
