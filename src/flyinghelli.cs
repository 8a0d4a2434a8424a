using UnityEngine;

/// <summary>
/// Spins the object about its local Y axis at 5 degrees per frame.
/// </summary>
public class flyinghelli : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The step is per frame, not scaled by deltaTime, so the spin speed follows the frame
        // rate.
        gameObject.transform.Rotate(new Vector3(0, 5, 0));
	}
}
