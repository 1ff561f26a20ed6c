using UnityEngine;

public class aimerMove : MonoBehaviour {
	public GameObject player;
	private float zPos;
	private float ypos;

	// Use this for initialization
	void Start () {
		ypos = transform.position.y;
		transform.localPosition = new Vector3(0,-6f,-10.69f);
	}
	
	// Update is called once per frame
	void Update () {
		// Pushes the aimer back on z as the charge grows: a poopSize of 130 puts it at z = -10.
		zPos = -player.GetComponent<playerController>().poopSize/13;
		transform.position = new Vector3(transform.position.x,ypos,zPos);
	}
}
