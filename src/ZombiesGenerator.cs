/*
 * Spawns the shooter prefab at this object's position and rotation on a repeating timer, but only
 * while newHeliMovement.Instance has its A, E, F or G flag set. Each spawn claims the first false
 * slot in pointindicator and records its index in enemygeneratedforpoint. Once max spawns have
 * been counted, the next wait is halved and max grows by 5. Awake publishes this component as
 * ZombieInstance.
 */
using UnityEngine;

public class ZombiesGenerator : MonoBehaviour
{
    static ZombiesGenerator Zombieinstance;
    public int counter = 0;
    public int max = 5;
    public int enemygeneratedforpoint;
    public float Timestep;
    public float timer;
    public GameObject shooter;
    public GameObject[] points;
    public int i=0;
    public bool[] pointindicator = new bool[8];
    
    public static ZombiesGenerator ZombieInstance
    {
        get
        {
            return Zombieinstance;

        }
    }
    
    void Awake()
    {
        Zombieinstance = this;

    }
   
    // Use this for initialization
    void Start()
    {
        timer = Timestep;
        for (int j = 0; j < pointindicator.Length - 1; j++)
        {
            pointindicator[j] = false;
        }
    }
   
    // Update is called once per frame
    void Update()
    {
        // The timer restarts before the spawn attempt, so an expiry that spawns nothing still
        // waits a full period. For example, with Timestep 4 and max 5, the expiry after five
        // spawns sets max to 10, counter to 0 and the wait to 2 s.
        if (timer < 0)
        {
            if (counter == max)
            {
                max += 5;
                counter = 0;
                timer = Timestep / 2;

            }
            else
            {
                timer = Timestep;
            }
            
            for (i=0; i < (pointindicator.Length); i++)
            {
                if(pointindicator[i]==false)
                {
                    if (newHeliMovement.Instance.pF == true || newHeliMovement.Instance.pG == true || newHeliMovement.Instance.pA == true || newHeliMovement.Instance.pE == true)
                    {
                        Debug.Log("Point Indicated");
                        pointindicator[i] = true;
                        enemygeneratedforpoint = i;
                        Instantiate(shooter, transform.position, transform.rotation);
                        counter = counter + 1;
                        break;

                    }
                }
            }
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }
}
