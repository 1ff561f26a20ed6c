using UnityEngine;

public class expand : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Eases toward scale 10 without reaching it, so the object is removed once it passes 9.
		transform.localScale = Vector3.Lerp(transform.localScale,new Vector3 (10,10,10),1f*Time.deltaTime);
		if (transform.localScale.z >9f){
			Destroy (gameObject);
		}
	
	}
}
