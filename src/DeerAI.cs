/*
 * Drives one hunted animal in a Unity shooting level. It walks a loop of points pointa to pointd
 * with pauses, and flees around the circuit pointe to pointj when shot. It takes body and head
 * hits, and ends the level by death, time-out or an attack on the player. Update runs the level
 * countdown and both movement modes each frame: it steers toward whichever waypoint flag is set
 * and switches flags once within 1 unit on x and z. Delayed steps are chained through Invoke by
 * method name, so renaming those methods silently breaks them. The countdown flag, target count
 * and GUI live in singletons shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeerAI : MonoBehaviour {

    /// <summary>
    /// A body hit subtracts 50 and a head hit 100, so from 100 two body hits or one head shot kill.
    /// </summary>
    public int health = 100;

    /// <summary>
    /// Hidden until DeerDead activates it.
    /// </summary>
    public GameObject blood;

    /// <summary>
    /// Points a to d form the walk loop, e to j the flight circuit, and k is the sole target while
    /// attack is set.
    /// </summary>
    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;
    public GameObject pointe;
    public GameObject pointf;
    public GameObject pointg;
    public GameObject pointh;
    public GameObject pointi;
    public GameObject pointj;
    public GameObject pointk;

    /// <summary>
    /// Waypoint flags. The walk branch follows the first set flag among a to d. The run branch
    /// moves toward every set flag among e to j, or only k when attack is set. pA starts true so
    /// walking heads to pointa first.
    /// </summary>
    bool pA = true;
    bool pB;
    bool pC;
    bool pD;
    bool pE;
    bool pF;
    bool pG;
    bool pH;
    bool pI;
    bool pJ;
    bool pK;
    /// <summary>
    /// Set only by a body hit on an animal tagged WildDeerAttack.
    /// </summary>
    bool attack;

    /// <summary>
    /// Slerp factor per second: at 60 fps with smooth 2, each frame turns about 1/30 of the
    /// remaining angle.
    /// </summary>
    public float smooth = 2f;

    /// <summary>
    /// Each set flag makes HitSound play SoundManager.Instance.m1 at that flag's index, 1 to 10;
    /// several set flags play several sounds.
    /// </summary>
    public bool Deeranim1;
    public bool Lionanim2;
    public bool Wolfanim3;
    public bool Elepanim4;
    public bool zebraanim5;
    public bool rhinoanim6;
    public bool hippoanim7;
    public bool beeranim8;
    public bool Dragonanim9;
    public bool Dinoanim10;

    /// <summary>
    /// When set, every Running call schedules backtowalk 10 seconds later.
    /// </summary>
    public bool backtoWalk;
    public bool iswalking;

    /// <summary>
    /// The Animator's AnimalState integer is 0 while paused, 1 from walking(), 2 while running, 3
    /// on a hit, 4 on death and 5 on touching a GetAttack trigger.
    /// </summary>
    public bool isRunning;

    Animator anim;

    /// <summary>
    /// MoveTowards step in units per second; Running sets 20, backtowalk 10 and getWalkInvoke 50.
    /// </summary>
    public float speed;
    public float timestep = 5f;
    /// <summary>
    /// Reset to timestep on reaching pointa or pointc. While the main state is GAME and Timer is
    /// still 0 or more, Update returns before the time-out check and all movement. With timestep 5
    /// the animal freezes for about 5 seconds, even if shot during that time.
    /// </summary>
    public float Timer;

    public float gravity = 20f;

    Vector3 moveDirection = Vector3.zero;

    Vector3 targetPosition;

    /// <summary>
    /// Must be true for the run branch; Start sets it and a kill clears it.
    /// </summary>
    public bool notMove;

    public bool notTimer;
    public bool moveTowrds;

    /// <summary>
    /// Level countdown in seconds; Start sets it to 60.
    /// </summary>
    public float gameTimer;

    GameObject player;

    /// <summary>
    /// Once true, hits are ignored, the walk branch stops and DeerDead does nothing more.
    /// </summary>
    public bool deadDeer;

    /// <summary>
    /// Set by levelComplete, so a later time-out cannot end the level as lost.
    /// </summary>
    public bool missionComplete;

    void Start()
    {

        // Start resets the shared zoom and GUI overlays, so each animal's Start puts them back to
        // their starting state.
        zoommanager.Instance.zoomBtn.SetActive(true);
        zoommanager.Instance.Slider.SetActive(false);

        GUIManager.Instance.headShot.SetActive(false);
        GUIManager.Instance.bloody.SetActive(false);
        GUIManager.Instance.Loading.SetActive(false);
        anim = gameObject.GetComponent<Animator>();

        // iswalking comes from the Inspector; only then does the walk animation start here.
        if (iswalking)
        {
            pA = true;
            walking();
        }

        // Arms the shared time-out flag, which Update later checks once the countdown runs out.
        GUIManager.Instance.gameOverBool = true;

        notMove = true;

        notTimer = true;
        gameTimer = 60;

        deadDeer = false;
        missionComplete = false;

    }

    void Update()
    {
        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME) {
            // The value is read before the decrement and truncated, and negatives are shown as 0.
            // For example, 59.7 shows 59, and -1.2 would cast to -1 and be shown as 0.
            int shownSeconds = (int)gameTimer;
            if(shownSeconds <= 0)
            {
                shownSeconds = 0;
            }
            gameTimer -= Time.deltaTime;
            GUIManager.Instance.gameTimerTxt.text = shownSeconds.ToString();
            // Timer keeps falling below zero after a pause ends; only its sign matters.
            Timer -= Time.deltaTime;
            
            if(Timer >= 0)
            {
                return;
            }

            // gameOverBool arms this time-out once per level; clearing it keeps it from firing
            // every frame. DeerDead clears it when the last target dies; missionComplete blocks it
            // once the level is complete.
            if(gameTimer <= 0 && GUIManager.Instance.gameOverBool == true && missionComplete == false)
            {
                GUIManager.Instance.gameOverBool = false;
                // The countdown is clamped here, so the display stays at 0.
                gameTimer = 0;
                // The animal flees as the level is lost, and the game-over screen follows 3
                // seconds later.
                Running();
                Invoke("gameover", 3);
            }
        }

        // Flight branch. It applies only while not killed, whether flight came from a hit or from
        // the time-out.
        if (isRunning && notMove == true)
        {
            iswalking = false;
            anim.SetInteger("AnimalState", 2);
            if (pE && !attack)
            {

                // Steering pattern, repeated for each point: face the target with Slerp, then
                // MoveTowards, whose step is capped so it never overshoots. At speed 20 and
                // deltaTime 0.02 the animal moves 0.4 units per frame.
                targetPosition = pointe.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointe.transform.position, Time.deltaTime * speed);

            }
            if (pF && !attack)
            {
                targetPosition = pointf.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointf.transform.position, Time.deltaTime * speed);
            }
            if (pG && !attack)
            {
                targetPosition = pointg.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointg.transform.position, Time.deltaTime * speed);
            }
            if (pH && !attack)
            {
                targetPosition = pointh.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointh.transform.position, Time.deltaTime * speed);
            }
            if (pI && !attack)
            {
                targetPosition = pointi.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointi.transform.position, Time.deltaTime * speed);
            }
            if (pJ && !attack)
            {
                targetPosition = pointj.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointj.transform.position, Time.deltaTime * speed);
            }
            // With attack set, pE may still be true from Running, but only this pointk branch
            // moves the animal.
            if (pK && attack)
            {
                targetPosition = pointk.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointk.transform.position, Time.deltaTime * speed);
            }


            // Arrival test: within ±1 unit of the point on both x and z, with y ignored. Reaching
            // pointe sets only pF, so the circuit is e, f, g, h, i, j and back to e. These tests
            // run whatever flag is set, so passing within 1 unit of any circuit point redirects to
            // that point's successor.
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
                            pI = false;
                            pJ = false;
                            pK = false;

                        }

                    }
                }
            }


            if (transform.position.x <= pointf.transform.position.x + 1)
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
                            pI = false;
                            pJ = false;
                            pK = false;
                        }

                    }
                }
            }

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
                            pI = false;
                            pJ = false;
                            pK = false;
                        }

                    }
                }
            }

            if (transform.position.x <= pointh.transform.position.x + 1)
            {
                if (transform.position.x >= pointh.transform.position.x - 1)
                {
                    if (transform.position.z <= pointh.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointh.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = false;
                            pE = false;
                            pF = false;
                            pG = false;
                            pH = false;
                            pI = true;
                            pJ = false;
                            pK = false;
                        }

                    }
                }
            }

            if (transform.position.x <= pointi.transform.position.x + 1)
            {
                if (transform.position.x >= pointi.transform.position.x - 1)
                {
                    if (transform.position.z <= pointi.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointi.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = false;
                            pE = false;
                            pF = false;
                            pG = false;
                            pH = false;
                            pI = false;
                            pJ = true;
                            pK = false;
                        }

                    }
                }
            }

            // Closes the circuit by sending the animal back to pointe.
            if (transform.position.x <= pointj.transform.position.x + 1)
            {
                if (transform.position.x >= pointj.transform.position.x - 1)
                {
                    if (transform.position.z <= pointj.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointj.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = false;
                            pE = true;
                            pF = false;
                            pG = false;
                            pH = false;
                            pI = false;
                            pJ = false;
                            pK = false;
                        }

                    }
                }
            }

            // Reaching pointk clears every flag, so the animal stops moving but keeps AnimalState
            // 2.
            if (transform.position.x <= pointk.transform.position.x + 1)
            {
                if (transform.position.x >= pointk.transform.position.x - 1)
                {
                    if (transform.position.z <= pointk.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointk.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = false;
                            pE = false;
                            pF = false;
                            pG = false;
                            pH = false;
                            pI = false;
                            pJ = false;
                            pK = false;
                        }

                    }
                }
            }

        }

        // Walk branch. Unlike the flight branch it uses else-if, so at most one of pointa to
        // pointd is steered toward per frame.
        if (iswalking && deadDeer == false)
        {


            if (pA)
            {

                targetPosition = pointa.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);

            } else if (pB)
            {
                targetPosition = pointb.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
            } else if (pC)
            {
                targetPosition = pointc.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
            } else if (pD)
            {
                targetPosition = pointd.transform.position;
                var newRotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
            }
               
            // The walk loop is a, b, c, d and back to a, with a pause on arriving at pointa and at
            // pointc. Only while heading there: the first steps on, still within 1 unit, would
            // pause again.
            if (pA && transform.position.x <= pointa.transform.position.x + 1)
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
                                                         
                            // Setting Timer makes Update's early return freeze the animal for
                            // timestep seconds.
                            Timer = timestep;

                            // The equality holds right after the assignment. The !isRunning test
                            // keeps a fleeing animal from being set to idle or restarted into
                            // walking.
                            if (Timer == timestep && !isRunning)
                            {

                                anim.SetInteger("AnimalState", 0);
                                iswalking = false;

                                Debug.Log("walking stop");
                                // Movement resumes only once both this call has run and Timer has
                                // gone negative. With timestep 8, the walk animation restarts at 5
                                // seconds but the position stays fixed until 8 seconds.
                                Invoke("walkingtrue", 5);
                            }

                        }

                    }
                }
            }

            // Unlike the pointa and pointc tests this one has no flag guard, so coming within 1
            // unit of pointb at any time switches the target to pointc.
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
                        }

                    }
                }
            }

            if (pC && transform.position.x <= pointc.transform.position.x + 1)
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

                            Timer = timestep;

                            if (Timer == timestep && !isRunning)
                            {

                                anim.SetInteger("AnimalState", 0);
                                iswalking = false;

                                Debug.Log("walking stop");
                                Invoke("walkingtrue", 5);
                            }
                        }

                    }
                }
            }

            // Closes the loop: pointd leads back to pointa, with no pause.
            if (transform.position.x <= pointd.transform.position.x + 1)
            {
                if (transform.position.x >= pointd.transform.position.x - 1)
                {
                    if (transform.position.z <= pointd.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointd.transform.position.z - 1)
                        {
                            pB = false;
                            pA = true;
                            pC = false;
                            pD = false;

                        }

                    }
                }
            }
               
            


        }



       
    }

    /// <summary>
    /// Invoked 5 seconds after death.
    /// </summary>
    public void DestroyGameObject()
    {
        Debug.Log("Game Object Destroy");
        Destroy(gameObject);
    }

    public void AdsCall()
    {
    }

    public void AdsCallComplete()
    {

    }

    /// <summary>
    /// Ends a waypoint pause. It is invoked by name, and DeerDead cancels it if still pending.
    /// </summary>
    public void walkingtrue()
    {
        iswalking = true;
        anim.SetInteger("AnimalState", 1);

        Debug.Log("walking true");
    }

    /// <summary>
    /// If no species flag is set, no sound plays; index 0 of m1 is never used here.
    /// </summary>
    public void HitSound()
    {
        if (Deeranim1)
        {

            SoundManager.Instance.m1[1].Play();

        }

        if (Lionanim2)
        {

            SoundManager.Instance.m1[2].Play();

        }

        if (Wolfanim3)
        {

            SoundManager.Instance.m1[3].Play();

        }

        if (Elepanim4)
        {

            SoundManager.Instance.m1[4].Play();

        }

        if (zebraanim5)
        {

            SoundManager.Instance.m1[5].Play();

        }

        if (rhinoanim6)
        {
            

            SoundManager.Instance.m1[6].Play();


        }

        if (hippoanim7)
        {
            

            SoundManager.Instance.m1[7].Play();

        }

        if (beeranim8)
        {
            

            SoundManager.Instance.m1[8].Play();


        }

        if (Dragonanim9)
        {


            SoundManager.Instance.m1[9].Play();


        }

        if (Dinoanim10)
        {
            

            SoundManager.Instance.m1[10].Play();

        }
    }

    public void BulletHit()
    {
        // A dead animal takes no more hits.
        if (deadDeer)
        {
            return;
        }
        // The tag picks the reaction. WildDeer flees and plays the hit sound. WildDeerAttack flees
        // without the hit sound and then sets pK, so with attack set only pointk is steered to.
        // Any other tag takes no damage, but still reaches the health check below.
        if (this.gameObject.tag == "WildDeer")
        {
            Debug.Log("Bullet Hit");
            health -= 50;

            anim.SetInteger("AnimalState", 3);

            Running();
                     
            HitSound();
        }
        else if (this.gameObject.tag == "WildDeerAttack")
        {
            Debug.Log("Bullet Hit Attack");
            attack = true;

            health -= 50;

            anim.SetInteger("AnimalState", 3);

            Running();

            pK = true;

        }
        // Running has already run in this call, so clearing isRunning, iswalking and pE here
        // undoes the flight before DeerDead plays the death state.
        if (health <= 0)
        {
            notMove = false;
            Debug.Log("Health Less Than 0");
            isRunning = false;
            iswalking = false;
            pE = false;

            DeerDead();
        }
    }

    /// <summary>
    /// Deals 100 damage, which kills from full health and also after an earlier body hit (50 minus
    /// 100 is -50). It shows the headshot overlay, which HeadShotOff hides 2 seconds later, and the
    /// sound plays only when the shot kills.
    /// </summary>
    public void BulletHitHead()
    {
        if (deadDeer)
        {
            return;
        }
        Debug.Log("Bullet Hit Head");
        health -= 100;
        anim.SetInteger("AnimalState", 3);
        GUIManager.Instance.headShot.SetActive(true);
        Invoke("HeadShotOff", 2);

        if (health <= 0)
        {
            notMove = false;
            Debug.Log("Health Less Than 0");
            isRunning = false;
            iswalking = false;
            pE = false;

            DeerDead();
            HitSound();
        }
    }

    public void HeadShotOff()
    {
        GUIManager.Instance.headShot.SetActive(false);
    }

    /// <summary>
    /// Switches to AnimalState 2 at speed 50 without changing any waypoint flag.
    /// </summary>
    void getWalkInvoke()
    {

        anim.SetInteger("AnimalState", 2);

        speed = 50;
    }
    /// <summary>
    /// The deadDeer guard makes the target counter drop only once per animal, even if several hits
    /// arrive.
    /// </summary>
    public void DeerDead()
    {
        if (deadDeer == false)
        {
            
            deadDeer = true;
            // A walk restart still pending from a waypoint pause would set the walk animation.
            CancelInvoke("walkingtrue");
            Debug.Log("Deer Dead Call");
            pE = false;
            iswalking = false;
            isRunning = false;

            Debug.Log("DeerDead");

            blood.SetActive(true);

            anim.SetInteger("AnimalState", 4);


            // The counter is shared, so the level-complete check below fires on the kill that
            // brings it to 0 or less.
            Targets.Instance.Target--;

            GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString();
            
            if(Targets.Instance.Target <= 0)
            {
                // Disarms the time-out now, for every animal, not only when levelComplete runs.
                GUIManager.Instance.gameOverBool = false;
                // levelComplete at 3 seconds must stay earlier than the destroy at 5 seconds,
                // since Unity cancels pending Invokes when the object is destroyed.
                Invoke("levelComplete", 3);
            }

            Invoke("DestroyGameObject", 5);
        }
    }

    /// <summary>
    /// Only sets the walk animation; movement depends on iswalking and the waypoint flags.
    /// </summary>
    public void walking()
    {
        anim.SetInteger("AnimalState", 1);
    }
    /// <summary>
    /// Flight always starts toward pointe at speed 20; the walk flags are left as they are while
    /// iswalking is false.
    /// </summary>
    public void Running()
    {
        iswalking = false;
        isRunning = true;
        pE = true;
        Debug.Log("IN RUNNING");
        anim.SetInteger("AnimalState", 2);
        speed = 20;

        if (backtoWalk)
        {
            Invoke("backtowalk", 10);
        }
    }

    /// <summary>
    /// Resumes the walk loop aimed at pointa, at speed 10.
    /// </summary>
    void backtowalk()
    {
        iswalking = true;
        isRunning = false;
        pE = false;
        pA = true;
        speed = 10;
        walking();
        Debug.Log("back to walk");
    }

    /// <summary>
    /// Sets what to 3, while gameover uses 1 and gameoverkill uses 2, then opens the GUI's
    /// level-complete screen.
    /// </summary>
    public void levelComplete()
    {
        Debug.Log("Level Complete");
        missionComplete = true;

        GUIManager.Instance.what = 3;
        GUIManager.Instance.LevelComplete();
        
    

        // Each active level raises LockLevel to the next level's number, so a replay of an earlier
        // level keeps the higher number saved. If more than one is active, the highest wins.
        if (levelSelector.Instance.LevelActive1.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(2, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock2.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive2.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(3, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock3.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive3.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(4, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock4.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive4.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(5, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock5.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive5.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(6, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock6.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive6.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(7, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock7.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive7.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(8, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock8.SetActive(false);
        }
        if (levelSelector.Instance.LevelActive8.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(9, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock9.SetActive(false);

        }
        if (levelSelector.Instance.LevelActive9.activeSelf)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(10, PlayerPrefs.GetInt("LockLevel", 1)));
            GUIManager.Instance.unLock10.SetActive(false);
        }

        // The noads preference defaults to 0 when unset, so ads show unless it has been saved as
        // nonzero.
        if (PlayerPrefs.GetInt("noads", 0) == 0)              //Show Ads
        {
            AdsManager.Instance.ShowUnityAdmob();
        }


    }

    /// <summary>
    /// Touching a collider tagged GetAttack stops both movement modes. The camera is turned 1
    /// second later and the game-over screen follows at 3 seconds.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "GetAttack")
        {
            Debug.Log("get Attack by Dear");

            isRunning = false;
            iswalking = false;
            anim.SetInteger("AnimalState", 5);

            Invoke("cameraRotation", 1);

            Invoke("gameoverkill", 3);
            
        }


    }

    /// <summary>
    /// Finds the player by tag on each call, sets its fixed local rotation and shows the blood
    /// overlay.
    /// </summary>
    public void cameraRotation()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.localEulerAngles = new Vector3(0, -140, 75);

        GUIManager.Instance.bloody.SetActive(true);
    }

    /// <summary>
    /// Game over after the animal reaches the player, with what set to 2.
    /// </summary>
    public void gameoverkill()
    {
        GUIManager.Instance.what = 2;
        GUIManager.Instance.GameOver();

        if (PlayerPrefs.GetInt("noads", 0) == 0)              //Show Ads
        {
            AdsManager.Instance.ShowUnityAdmob();
        }
    }

    public void gameOverAds()
    {

    }


    /// <summary>
    /// Game over reached from the time-out in Update, 3 seconds after it fires, with what set to 1.
    /// </summary>
    public void gameover()
    {
        Debug.Log("GameOverCall");

        GUIManager.Instance.what = 1;
        GUIManager.Instance.GameOver();

        if (PlayerPrefs.GetInt("noads", 0) == 0)              //Show Ads
        {
            AdsManager.Instance.ShowUnityAdmob();
        }
    }


}
