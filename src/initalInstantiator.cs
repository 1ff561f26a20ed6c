using UnityEngine;

/// <summary>
/// Holds a prefab reference but has no behaviour of its own.
/// </summary>
public class initalInstantiator : MonoBehaviour {
	public GameObject myObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
