/*
 * Keeps a static handle to the last selector woken and, at Start, switches each of ten level
 * objects on or off by LevelManager.CurrentLevel.
 */
using UnityEngine;

/// <summary>
/// One object per level's setup in the game scene; Start leaves only the current level's active.
/// </summary>
public class levelSelector : MonoBehaviour
{
    static levelSelector instance;
    public GameObject LevelActive1;
    public GameObject LevelActive2;
    public GameObject LevelActive3;
    public GameObject LevelActive4;
    public GameObject LevelActive5;
    public GameObject LevelActive6;
    public GameObject LevelActive7;
    public GameObject LevelActive8;
    public GameObject LevelActive9;
    public GameObject LevelActive10;

    public static levelSelector Instance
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
        GameObject[] levels = { LevelActive1, LevelActive2, LevelActive3, LevelActive4, LevelActive5, LevelActive6, LevelActive7, LevelActive8, LevelActive9, LevelActive10 };
        for (int i = 0; i < levels.Length; i++)
        {
            // Index i stands for level i + 1: with CurrentLevel 3 only index 2 stays on, and a
            // value outside 1 to 10 leaves all ten off.
            levels[i].SetActive(i + 1 == LevelManager.CurrentLevel);
        }
    }
}
