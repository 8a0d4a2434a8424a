using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GUIManager : MonoBehaviour
{
    private static GUIManager instance;

    public GameObject headShot;
    public GameObject bloody;
    public GameObject Zooming;

    public GameObject levelsObject;
    public GameObject quitObj;
    public GameObject missionCompleteObject;
    public GameObject missionFailedObject;
    public GameObject OptionsObj;
    public GameObject MenuObj;
    public GameObject mainMenuObject;
    public GameObject gameHUDObj;
    public GameObject pauseObj;
    public GameObject Missions;
    public GameObject WeaponsObj;


    public GameObject activeImage1;
    public GameObject activeImage2;
    public GameObject activeImage3;
    public GameObject activeImage4;
    
    float panelTime = 0;

    public int what = 0;
    public Text gameTimerTxt;
    public GameObject Loading;
    public Text Targettxt;

    public GameObject unLock2;
    public GameObject unLock3;
    public GameObject unLock4;
    public GameObject unLock5;
    public GameObject unLock6;
    public GameObject unLock7;
    public GameObject unLock8;
    public GameObject unLock9;
    public GameObject unLock10;

    public bool overGame;
    //Weapon Panel
    public GameObject tiltControl;

    public GameObject Equip2;
    public GameObject Equip3;
    public GameObject Equip4;
    public GameObject EqipText1;
    public GameObject EqipText2;
    public GameObject EqipText3;

    public Text RewardText;
    public Text RewardText2;
    public Text RewardText3;

    //Environment Change

    public GameObject Snow;
    public GameObject Green;
    public GameObject Desert;
    public int CurrentEnv = 0;

    public GameObject NextLevel;
    public GameObject PrevLevel;
    public GameObject wep1;
    public GameObject wep2;
    public GameObject wep3;
    public GameObject wep4;

    public GameObject touchon;
    public GameObject touchoff;

    public bool gameOverBool = false;

    public GameObject left;
    public GameObject right;

    public static GUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        Time.timeScale = 1;
        instance = this;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
    }
    private void Start()
    {
        overGame = false;
        bloody.SetActive(false);
        Zooming.SetActive(false);
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 2)
        {
            Instance.unLock2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 3)
        {
            Instance.unLock3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 4)
        {
            Instance.unLock4.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 5)
        {
            Instance.unLock5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 6)
        {
            Instance.unLock6.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 7)
        {
            Instance.unLock7.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 8)
        {
            Instance.unLock8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 9)
        {
            Instance.unLock9.SetActive(false);
        }

        if (PlayerPrefs.GetInt("LockLevel", 1) >= 10)
        {
            Instance.unLock10.SetActive(false);
        }
    }

    public void wepon1()
    {
        wep1.gameObject.SetActive(true);
        wep2.gameObject.SetActive(false);
        wep3.gameObject.SetActive(false);
        wep4.gameObject.SetActive(false);
    }

    public void wepon2()
    {
        wep1.gameObject.SetActive(false);
        wep2.gameObject.SetActive(true);
        wep3.gameObject.SetActive(false);
        wep4.gameObject.SetActive(false);
    }

    public void wepon3()
    {
        wep1.gameObject.SetActive(false);
        wep2.gameObject.SetActive(false);
        wep3.gameObject.SetActive(true);
        wep4.gameObject.SetActive(false);
    }

    public void wepon4()
    {
        wep1.gameObject.SetActive(false);
        wep2.gameObject.SetActive(false);
        wep3.gameObject.SetActive(false);
        wep4.gameObject.SetActive(true);
    }

    public void AdsCall()
    {
    }

    public void OnHowToPlay()
    {
        
        
        GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
        SoundManager.Instance.onButtonClick();
    }

    public void OnOptions()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
        SoundManager.Instance.onButtonClick();
    }
    public void OnGameLevels()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.MISSION;
        SoundManager.Instance.onButtonClick();
    }

    public void MoreApps()
    {
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
#else
        Application.OpenURL("https://itunes.apple.com/us/developer/example-publisher/id0000000000");
#endif
        SoundManager.Instance.onButtonClick();
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quanovio.animals.hunting.rescue.free");
    }

    public void dinolink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quanovio.dino.hunting.simulation.free");
    }

    public void frontlinelink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quanovio.frontlinecommandoshooting.game.free");
    }
    public void share()
    {
        SocialNetworks.ShareURL("Hunting Animals Rescue", "https://play.google.com/store/apps/details?id=com.quanovio.animals.hunting.rescue.free");
        SoundManager.Instance.onButtonClick();
    }

    public void FreeCoinsAds()
    {
    }

    void OnRight()
    {
        right.SetActive(true);
    }

    void OnLeft()
    {
        left.SetActive(true);
    }

    public void onShoot()
    {
        GunHanddle.instance.Shoot();
    }

    public void OnQuit()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
       
    }
    public void QuitYes()
    {
        Application.Quit();
    }

    public void QuitNo()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
    }


    public void OnQuitInGame()
    {
        SceneManager.LoadScene(1);


        Debug.Log("Quit Call");
    }

    public void OnRestart()
    {
        bloody.SetActive(false);
        Loading.SetActive(true);
        Time.timeScale = 1;

        SceneManager.LoadScene(SceneManager.GetActiveScene().name, LoadSceneMode.Single);

        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        mainMenuObject.SetActive(false);
        Missions.SetActive(false);
        SoundManager.Instance.onButtonClick();
        overGame = true;

        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;
        }

        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0.3f;
        }


    }
    public void onNextLevel()
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
        if (LevelManager.CurrentLevel >= 10)
        {
            LevelManager.CurrentLevel = 0;
            SceneManager.LoadScene(1);
            Loading.SetActive(false);
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else
        {
            Debug.Log("Mission" + (SceneManager.GetActiveScene().buildIndex + 1));
            LevelManager.CurrentLevel++;
            SceneManager.LoadScene(2);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }

        bloody.SetActive(false);
        mainMenuObject.SetActive(false);
        Missions.SetActive(false);
        SoundManager.Instance.onButtonClick();
        overGame = true;


        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;
        }

        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0.3f;
        }
    }



    public void OnResume()
    {
        overGame = false;
        Time.timeScale = 1;

        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        pauseObj.SetActive(false);
        Debug.Log("Sound Resume");
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;
        }

        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 0.3f;
        }
    }

    

    public void EnvNext1()
    {
        SoundManager.Instance.onButtonClick();
        CurrentEnv = CurrentEnv + 1;

        if (CurrentEnv == 0)
        {
            PrevLevel.gameObject.SetActive(false);
            NextLevel.gameObject.SetActive(true);
        }

        if (CurrentEnv == 1)
        {
            Snow.gameObject.SetActive(false);
            Desert.gameObject.SetActive(true);
            Green.gameObject.SetActive(false);
            PrevLevel.gameObject.SetActive(true);
            NextLevel.gameObject.SetActive(true);
        }

        if (CurrentEnv == 2)
        {
            Snow.gameObject.SetActive(false);
            Desert.gameObject.SetActive(false);
            Green.gameObject.SetActive(true);
            PrevLevel.gameObject.SetActive(true);
            NextLevel.gameObject.SetActive(false);
        }

        if (CurrentEnv == 3)
        {
            NextLevel.gameObject.SetActive(false);
            PrevLevel.gameObject.SetActive(true);
        }
    }

    public void EnvNext2()
    {
        SoundManager.Instance.onButtonClick();
        CurrentEnv = CurrentEnv - 1;

        if (CurrentEnv == 0)
        {
            Snow.gameObject.SetActive(true);
            Desert.gameObject.SetActive(false);
            Green.gameObject.SetActive(false);
            PrevLevel.gameObject.SetActive(false);
            NextLevel.gameObject.SetActive(true);
        }

        if (CurrentEnv == 1)
        {
            Snow.gameObject.SetActive(false);
            Desert.gameObject.SetActive(true);
            Green.gameObject.SetActive(false);
            PrevLevel.gameObject.SetActive(true);
            NextLevel.gameObject.SetActive(true);
        }

        if (CurrentEnv == 2)
        {
            Snow.gameObject.SetActive(false);
            Desert.gameObject.SetActive(false);
            Green.gameObject.SetActive(true);
            PrevLevel.gameObject.SetActive(true);
            NextLevel.gameObject.SetActive(true);
        }

        if (CurrentEnv == 3)
        {
            NextLevel.gameObject.SetActive(false);
            PrevLevel.gameObject.SetActive(true);
        }
    }
    public void OnPause()
    {

        overGame = true;
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;

        if (PlayerPrefs.GetInt("noads", 0) == 0)
        {
            AdsManager.Instance.ShowUnityAdmobHeyzap();
        }
        else
        {
            Time.timeScale = 0;
                       
        }
    }

    public void gameoverTimeScale()
    {

    }

    public void LevelComplete()
    {
        Invoke("gameoverTimeScale", 1f);

        if (what == 3)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;
            overGame = true;
        }
    }

    public void GameOver()
    {
        if (what == 1)
        {
            overGame = true;
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONFAILED;
        }
        else if (what == 2)
        {
            overGame = true;
            
        }
    }

    public void onWeaponsScreen()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.WEAPONS;

        //Setting up The gun selection according to current level

        if (PlayerPrefs.GetInt("LockLevel", 0) >= 1)
        {
            Equip2.gameObject.SetActive(true);
            EqipText1.gameObject.SetActive(false);
        }
        else
        {
            Equip2.gameObject.SetActive(false);
            EqipText1.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("LockLevel", 0) >= 3)
        {
            Equip3.gameObject.SetActive(true);
            EqipText2.gameObject.SetActive(false);
        }
        else
        {
            Equip3.gameObject.SetActive(false);
            EqipText2.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("LockLevel", 0) >= 5)
        {
            Equip4.gameObject.SetActive(true);
            EqipText3.gameObject.SetActive(false);
        }
        else
        {
            Equip4.gameObject.SetActive(false);
            EqipText3.gameObject.SetActive(true);
        }

        Debug.Log("weaponmain");
        SoundManager.Instance.onButtonClick();
        WeaponsObj.SetActive(true);
        gameHUDObj.SetActive(false);
        mainMenuObject.SetActive(false);
        pauseObj.SetActive(false);
        missionCompleteObject.SetActive(false);
        missionFailedObject.SetActive(false);
        OptionsObj.SetActive(false);
        MenuObj.SetActive(false);
        quitObj.SetActive(false);

    }


    public void OnTilt()
    {
        PlayerPrefs.SetInt("Controls", 0);
        PlayerPrefs.Save();
        touchon.gameObject.SetActive(true);
        touchoff.gameObject.SetActive(false);
    }
    public void OnTOuch()
    {
        PlayerPrefs.SetInt("Controls", 1);
        PlayerPrefs.Save();
        touchon.gameObject.SetActive(false);
        touchoff.gameObject.SetActive(true);
    }


    public void EquipGun1()
    {
        SoundManager.Instance.onButtonClick();
        PlayerPrefs.SetInt("CurrentGun", 0);
        activeImage1.SetActive(false);
        activeImage2.SetActive(true);
        activeImage3.SetActive(true);
        activeImage4.SetActive(true);
    }

    public void EquipGun2()
    {
        SoundManager.Instance.onButtonClick();
        PlayerPrefs.SetInt("CurrentGun", 1);
        activeImage1.SetActive(true);
        activeImage2.SetActive(false);
        activeImage3.SetActive(true);
        activeImage4.SetActive(true);
    }

    public void EquipGun3()
    {
        SoundManager.Instance.onButtonClick();
        PlayerPrefs.SetInt("CurrentGun", 2);
        activeImage1.SetActive(true);
        activeImage2.SetActive(true);
        activeImage3.SetActive(false);
        activeImage4.SetActive(true);
    }

    public void EquipGun4()
    {
        SoundManager.Instance.onButtonClick();
        PlayerPrefs.SetInt("CurrentGun", 3);
        activeImage1.SetActive(true);
        activeImage2.SetActive(true);
        activeImage3.SetActive(true);
        activeImage4.SetActive(false);
    }

    public void StartLevel()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }

    public void BackTOMenu()
    {
        Time.timeScale = 1;

        SceneManager.LoadScene(1);

        GameManager.Instance.mainstate = GameManager.MainStates.MENU;

        SoundManager.Instance.onButtonClick();
        missionFailedObject.SetActive(false);
        missionCompleteObject.SetActive(false);
        WeaponsObj.SetActive(false);
        Missions.SetActive(false);
        bloody.SetActive(false);
    }

    public void BackInOptions()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;

        SoundManager.Instance.onButtonClick();
        missionFailedObject.SetActive(false);
        missionCompleteObject.SetActive(false);
        WeaponsObj.SetActive(false);
        Missions.SetActive(false);
        bloody.SetActive(false);
    }

    void Update()
    {
        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            CrossMarket.Hide();
        }

        if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.STORE || GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS || GameManager.Instance.mainstate == GameManager.MainStates.RECORD))
        {
            BackTOMenu();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.MENU))
        {
            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.GAME))
        {
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            OnPause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MISSION)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE || GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED))
        {
            OnQuitInGame();
        }

        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && gameHUDObj.activeSelf == false)
        {
            Time.timeScale = 1;
            gameHUDObj.SetActive(true);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            MenuObj.SetActive(false);
            mainMenuObject.SetActive(false);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            WeaponsObj.SetActive(false);
            pauseObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && MenuObj.activeSelf == false)
        {
            mainMenuObject.SetActive(true);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            Missions.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(true);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            levelsObject.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE && pauseObj.activeSelf == false)
        {
    
            gameHUDObj.SetActive(false);
            Missions.SetActive(false);
            missionFailedObject.SetActive(false);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            pauseObj.SetActive(true);
            quitObj.SetActive(false);

        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED && missionFailedObject.activeSelf == false)
        {
            Missions.SetActive(true);
            missionFailedObject.SetActive(true);
            missionCompleteObject.SetActive(false);
            gameHUDObj.SetActive(false);
            mainMenuObject.SetActive(false);
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);

        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && missionCompleteObject.activeSelf == false)
        {
            Missions.SetActive(true);
            missionFailedObject.SetActive(false);
            gameHUDObj.SetActive(false);
            mainMenuObject.SetActive(false);
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            levelsObject.SetActive(false);

            missionCompleteObject.SetActive(true);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSION && levelsObject.activeSelf == false)
        {
            levelsObject.SetActive(true);
            Missions.SetActive(false);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            mainMenuObject.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(false);
            pauseObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
            bloody.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && OptionsObj.activeSelf == false)
        {
            mainMenuObject.SetActive(true);
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            OptionsObj.SetActive(true);
            quitObj.SetActive(false);
            bloody.SetActive(false);

        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && quitObj.activeSelf == false)
        {
            missionFailedObject.SetActive(false);
            missionCompleteObject.SetActive(false);
            mainMenuObject.SetActive(false);
            gameHUDObj.SetActive(false);
            MenuObj.SetActive(false);
            levelsObject.SetActive(false);
            pauseObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(true);
            bloody.SetActive(false);

            if (PlayerPrefs.GetInt("noads", 0) == 0)
            {
                AdsManager.Instance.ShowUnityAdmobHeyzap();
                
            }
        }
    }
}
