using UnityEngine;

public class cameraFollow : MonoBehaviour {
	public Transform Target;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Follows the target on x only; y and z stay where the scene placed the camera.
		transform.position = new Vector3(Target.position.x,transform.position.y,transform.position.z);
	
	}
}
