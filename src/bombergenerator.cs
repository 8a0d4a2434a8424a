using UnityEngine;

/// <summary>
/// Spawns a bomber prefab every Timestep seconds for as long as the component is enabled, with no
/// limit on count.
/// </summary>
public class bombergenerator : MonoBehaviour {

    public float Timestep;
    public float timer;
    public GameObject bomber;

	// Use this for initialization
	void Start () {
        // The first bomber appears one Timestep after Start.
        timer = Timestep;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(timer<0)
        {
            // The timer is reset before spawning. Any overshoot below zero is discarded, so the
            // interval drifts slightly longer than Timestep.
            timer = Timestep;
            Instantiate(bomber, transform.position, transform.rotation);
        }
        else
        {
            timer = timer - Time.deltaTime;
        }
	}
}
