using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the level being played, 1 to 10. The MISSION screen's level buttons call OnLevelSelect
/// with their level's number; locked levels are covered by GUIManager's unLock objects.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static int CurrentLevel = 1;

    public void OnLevelSelect(int level)
    {
        CurrentLevel = level;
        SceneManager.LoadScene(2);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }
}
