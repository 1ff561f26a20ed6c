using UnityEngine;

public class destroyObject : MonoBehaviour {
	public float time;
	public float countDown;

	// Use this for initialization
	void Start () {
		// Absolute time after which shrinking starts; time is a delay in seconds.
		countDown = time + Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (countDown < Time.time) {
			// Lerp by a fraction of the remaining scale shrinks slowly and never reaches zero, so
			// the threshold below ends it.
			transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(0,0,0),0.1f*Time.deltaTime);
		}
		if (transform.localScale.z < 0.1f) {
			Destroy (gameObject);
		}
	}
}
