/*
 * Every Timestep seconds, sets the Animator integer EnemState to the next value of a repeating 0
 * to 5 count, starting with 0.
 */
using UnityEngine;

public class shooter_enemy_AI : MonoBehaviour
{
    private Animator anim;
    public float Timestep;
    public float timer;
    int nextState = 0;

    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
        timer = Timestep;

    }

    // Update is called once per frame
    void Update()
    {
        if (timer < 0)
        {
            timer = Timestep;
            anim.SetInteger("EnemState", nextState);
            nextState = nextState + 1;
            if (nextState == 6)
            {
                nextState = 0;
            }

        }
        // Also runs on reset frames, so deltaTime is subtracted right after the timer is refilled.
        timer = timer - Time.deltaTime;
    }
}
