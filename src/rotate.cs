using UnityEngine;

public class rotate : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins at 160 degrees per second about its own up axis.
        transform.Rotate(Vector3.up, 160f * Time.deltaTime, Space.Self);
    }
}
