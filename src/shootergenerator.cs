/*
 * Spawns the shooter prefab at this object's position and rotation on each timer expiry, claiming
 * the first false slot in pointindicator and recording its index in enemygeneratedforpoint. Once
 * counter reaches max, the next expiry grows max by 5 and doubles the following wait. Awake
 * publishes the component as shooterInstance.
 */
using UnityEngine;

public class shootergenerator : MonoBehaviour
{
    static shootergenerator shooterinstance;
    private int counter = 0;
    private int max = 5;
    public int enemygeneratedforpoint;
    public float Timestep;
    public float timer;
    public GameObject shooter;
    public GameObject[] points;
    /// <summary>
    /// Eight slots; this class only sets them true, so after eight spawns the loop finds no free
    /// slot and counter stops rising.
    /// </summary>
    public bool[] pointindicator=new bool[8];
    public static shootergenerator shooterInstance
    {
        get
        {
            return shooterinstance;

        }
    }
    
    void Awake()
    {
        shooterinstance = this;

    }
   
    // Use this for initialization
    void Start()
    {
        timer = Timestep;
        for(int i=0;i<pointindicator.Length-1;i++)
        {
            pointindicator[i] = false;
        }
    }
   
    // Update is called once per frame
    void Update()
    {
        if (timer < 0)
        {
            if(counter==max)
            {
                max = max + 5;
                counter = 0;
                // The expiry that ends a wave still spawns. With Timestep 3 and max 5, the sixth
                // expiry leaves counter at 1, max at 10 and a 6 s wait.
                timer = 2*Timestep;

            }
            else
            {
                timer = Timestep;
            }
            for (int i = 0; i < pointindicator.Length; i++)
            {
                if (pointindicator[i]==false)
                {
                    pointindicator[i] = true;
                    enemygeneratedforpoint = i;
                    Instantiate(shooter, transform.position, transform.rotation);
                    counter = counter + 1;
                    break;

                }
            }
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }
}
