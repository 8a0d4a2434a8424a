/*
 * Holds one shared main state that the GUI manager reads every frame to choose which panels to
 * show, and that buttons and the Escape key set; scene "myScene" starts straight in GAME, while
 * other scenes show START and switch to MENU three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    public MainStates mainstate;

    public static GameManager Instance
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

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "myScene")
        {
           
            Debug.Log("inapp");
            mainstate = MainStates.GAME;

        }
        else
        {
            mainstate = MainStates.START;
            // Invoke finds ShowMenu by its string name, so renaming that method silently stops the
            // switch to MENU.
            Invoke("ShowMenu", 3);
        }
    }

    void ShowMenu()
    {
        mainstate = MainStates.MENU;
    }

    void Update()
    {
    }

    public enum MainStates
    {
        START,
        MENU,
        WEAPONS,
        STORE,
        GUN1,
        GUN2,
        GUN3,
        GUN4,
        GAME,
        MISSIONCOMPLETE,
        MISSIONFAILED,
        MISSIONFAILED2,
        GAMEOVERKILL,
        GAMEOVERBBOMBER,
        PAUSE,
        HOWTOPLAY,
        OPTIONS,
        RECORD,
        MISSION,
        QUIT
    }
}
