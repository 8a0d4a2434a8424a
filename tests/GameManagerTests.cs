using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
    static GameManager LoadSceneWithGameManager(int buildIndex, string name)
    {
        EngineHost.Reset();
        GameManager manager = null;
        EngineHost.AddScene(buildIndex, name, () => manager = new GameObject("GameManager").AddComponent<GameManager>());
        SceneManager.LoadScene(buildIndex);
        EngineHost.Step(0);
        return manager;
    }

    [Fact]
    public void OtherScenesShowStartThenTheMenuAfterThreeSeconds()
    {
        GameManager manager = LoadSceneWithGameManager(7, "Title");
        Assert.Same(manager, GameManager.Instance);
        Assert.Equal(GameManager.MainStates.START, manager.mainstate);
        for (int i = 0; i < 89; i++)
        {
            EngineHost.Step(1f / 30);
        }
        Assert.Equal(GameManager.MainStates.START, manager.mainstate);
        EngineHost.Step(1f / 30);
        Assert.Equal(GameManager.MainStates.MENU, manager.mainstate);
    }

    [Fact]
    public void MySceneStartsInGame()
    {
        GameManager manager = LoadSceneWithGameManager(8, "myScene");
        EngineHost.Step(5);
        Assert.Equal(GameManager.MainStates.GAME, manager.mainstate);
    }
}
