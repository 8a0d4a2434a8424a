/*
 * Flies this object around eight waypoints in a fixed loop that starts toward H and then runs A,
 * B, C, D, E, F, G and back to H. The current target is held as one true flag among pA to pH. Each
 * Update first turns and moves toward the first true flag in A-to-H order, then runs arrival tests
 * that switch the flags to the next waypoint. Timer holds the helicopter in place for timestep
 * seconds after it reaches D and again after it reaches F. Awake publishes the component as
 * Instance, and ZombiesGenerator reads pA, pE, pF and pG through it.
 */
using UnityEngine;

public class newHeliMovement : MonoBehaviour
{
    /// <summary>
    /// Set by Awake; if several objects carry this script, Instance returns the last one to wake.
    /// </summary>
    static newHeliMovement instance;
    /// <summary>
    /// Countdown for hovering: while it is zero or more, Update returns before moving or testing
    /// arrivals. This class only raises it at D and F, so between hovers it keeps sinking below
    /// zero.
    /// </summary>
    public float Timer;
    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;
    public GameObject pointe;
    public GameObject pointf;
    public GameObject pointg;
    public GameObject pointh;
    /// <summary>
    /// Target flags: the arrival tests leave exactly one of them true. If several are set, for
    /// example from the Inspector, the first in A-to-H order decides the target until an arrival
    /// test rewrites them all.
    /// </summary>
    public bool pA;
    public bool pB;
    public bool pC;
    public bool pD;
    public bool pE;
    public bool pF;
    public bool pG;
    public bool pH=true;
    /// <summary>
    /// At the default of 0, MoveTowards advances nothing, so the helicopter only turns until speed
    /// is given a positive value.
    /// </summary>
    public float speed = 0.0f;
    public float smooth = 2f;
    /// <summary>
    /// Seconds of hovering after arriving at D or F; Timer is set to this value there.
    /// </summary>
    public float timestep=30.0f;
    public static newHeliMovement Instance
    {
        get
        {
            return instance;

        }


    }
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    public void Start()
    {
        // Sets pH again so the first leg heads to H. Because H comes last in the selection order,
        // any earlier flag left true in the Inspector takes precedence.
        pH = true;
    }

    // Update is called once per frame
    public void Update()
    {
        Timer = Timer - Time.deltaTime;

        // A Timer of zero or more means hovering: no movement and no arrival tests run, so the
        // flags set on arrival stay untouched until the countdown ends.
        if (Timer >= 0)
        {
            return;
        }

        // The first true flag in this chain picks the target. With every flag false nothing moves,
        // yet the arrival tests below still run against the current position.
        if (pA == true)
        {
            Vector3 target = pointa.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            // The rotation eases toward the target at a rate of smooth per second rather than
            // snapping, so heading lags behind the movement.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
            // MoveTowards steps at most speed times deltaTime along the straight 3D line and stops
            // exactly on the waypoint. At speed 10 and 0.02 s frames that is 0.2 units per frame,
            // so the helicopter ends inside the 2-unit-wide arrival box instead of passing it.
            transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);

        }
        else if (pB == true)
        {
            Vector3 target = pointb.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
            transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);

        }
        else if (pC == true)
        {
            Vector3 target = pointc.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

            transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);

        }
        else if (pD == true)
        {
            Vector3 target = pointd.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

            transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);

        }
        else if (pE == true)
        {
            Vector3 target = pointe.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

            transform.position = Vector3.MoveTowards(transform.position, pointe.transform.position, Time.deltaTime * speed);

        }
        else if (pF == true)
        {
            Vector3 target = pointf.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
            transform.position = Vector3.MoveTowards(transform.position, pointf.transform.position, Time.deltaTime * speed);

        }
        else if (pG == true)
        {
            Vector3 target = pointg.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
            transform.position = Vector3.MoveTowards(transform.position, pointg.transform.position, Time.deltaTime * speed);

        }
        else if (pH == true)
        {
            Vector3 target = pointh.transform.position;
            Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

            transform.position = Vector3.MoveTowards(transform.position, pointh.transform.position, Time.deltaTime * speed);

        }
       
        // Arrival means being within 1 unit of the waypoint on both x and z, bounds included, with
        // height ignored. For a waypoint at x 5, z -3, that is x from 4 to 6 and z from -4 to -2.
        // This test does not check pA, so entering A's box while heading anywhere else also
        // switches the target to B.
        if (transform.position.x <= pointa.transform.position.x + 1)
        {
            if (transform.position.x >= pointa.transform.position.x - 1)
            {

                if (transform.position.z <= pointa.transform.position.z + 1)
                {
                    if (transform.position.z >= pointa.transform.position.z - 1)
                    {
                        pB = true;
                        pA = false;
                        pC = false;
                        pD = false;
                        pE = false;
                        pF = false;
                        pG = false;
                        pH = false;
                    }
                }
            }
        }
        // The tests run in loop order and each overwrites all eight flags. When the position lies
        // in two boxes at once, the later waypoint's test decides the next target.
        if (transform.position.x <= pointb.transform.position.x + 1)
        {
            if (transform.position.x >= pointb.transform.position.x - 1)
            {

                if (transform.position.z <= pointb.transform.position.z + 1)
                {
                    if (transform.position.z >= pointb.transform.position.z - 1)
                    {
                        pB = false;
                        pA = false;
                        pC = true;
                        pD = false;
                        pE = false;
                        pF = false;
                        pG = false;
                        pH = false;
                    }
                }
            }
        }
        // Like the tests for A and B, this one ignores the current target, so flying through C's
        // box on another leg redirects the helicopter to D.
        if (transform.position.x <= pointc.transform.position.x + 1)
        {
            if (transform.position.x >= pointc.transform.position.x - 1)
            {

                if (transform.position.z <= pointc.transform.position.z + 1)
                {
                    if (transform.position.z >= pointc.transform.position.z - 1)
                    {
                        pB = false;
                        pA = false;
                        pC = false;
                        pD = true;
                        pE = false;
                        pF = false;
                        pG = false;
                        pH = false;
                    }
                }
            }
        }
        // Unlike the A, B and C tests, this one requires pD. Crossing D's box on another leg
        // therefore neither redirects the helicopter nor triggers a hover.
        if (pD && transform.position.x <= pointd.transform.position.x + 1)
        {
            if (transform.position.x >= pointd.transform.position.x - 1)
            {

                if (transform.position.z <= pointd.transform.position.z + 1)
                {
                    if (transform.position.z >= pointd.transform.position.z - 1)
                    {
                        pB = false;
                        pA = false;
                        pC = false;
                        pD = false;
                        pE = true;
                        pF = false;
                        pG = false;
                        pH = false;
                        // Reaching D while heading there starts a hover of timestep seconds
                        // before the helicopter heads to E; its first steps to E, still within 1
                        // unit of D, do not start it again.
                        Timer = timestep;
                    }
                }
            }
        }
        // Ignores the current target like A's test; reaching E hands the target to F with no
        // hover.
        if (transform.position.x <= pointe.transform.position.x + 1)
        {
            if (transform.position.x >= pointe.transform.position.x - 1)
            {

                if (transform.position.z <= pointe.transform.position.z + 1)
                {
                    if (transform.position.z >= pointe.transform.position.z - 1)
                    {
                        pB = false;
                        pA = false;
                        pC = false;
                        pD = false;
                        pE = false;
                        pF = true;
                        pG = false;
                        pH = false;
                    }
                }
            }
        }
        // Requires pF for the same reason as D's test, so only an intended arrival at F starts the
        // second hover.
        if (pF && transform.position.x <= pointf.transform.position.x + 1)
        {
            if (transform.position.x >= pointf.transform.position.x - 1)
            {

                if (transform.position.z <= pointf.transform.position.z + 1)
                {
                    if (transform.position.z >= pointf.transform.position.z - 1)
                    {
                        pB = false;
                        pA = false;
                        pC = false;
                        pD = false;
                        pE = false;
                        pF = false;
                        pG = true;
                        pH = false;
                        // Reaching F while heading there starts a hover before the helicopter
                        // heads to G. During both hovers the target flag (E or G) is already set,
                        // so ZombiesGenerator treats the helicopter as heading there.
                        Timer = timestep;
                    }
                }
            }
        }
        // Ignores the current target; reaching G makes H the next target with no hover.
        if (transform.position.x <= pointg.transform.position.x + 1)
        {
            if (transform.position.x >= pointg.transform.position.x - 1)
            {

                if (transform.position.z <= pointg.transform.position.z + 1)
                {
                    if (transform.position.z >= pointg.transform.position.z - 1)
                    {
                        pB = false;
                        pA = false;
                        pC = false;
                        pD = false;
                        pE = false;
                        pF = false;
                        pG = false;
                        pH = true;
                    }
                }
            }
        }


        // Reaching H restarts the circuit at A. Because this test runs last, a position inside H's
        // box overrides any earlier match in the same frame.
        if (transform.position.x <= pointh.transform.position.x + 1)
        {
            if (transform.position.x >= pointh.transform.position.x - 1)
            {

                if (transform.position.z <= pointh.transform.position.z + 1)
                {
                    if (transform.position.z >= pointh.transform.position.z - 1)
                    {
                        pB = false;
                        pA = true;
                        pC = false;
                        pD = false;
                        pE = false;
                        pF = false;
                        pG = false;
                        pH = false;
                    }
                }
            }
        }
    }
}
