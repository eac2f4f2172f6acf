using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine with the example's scenes and an empty save folder.
public abstract class GameTest
{
    static GameTest() => Scenes.Register();

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Scenes.Run(0.05f);
    }

    protected static StringWriter Capture()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    protected static LevelManager StartLevel(int level)
    {
        GlobalsSingelton.Instance.SelectedLevel = level;
        Load("Game");
        return Find<LevelManager>();
    }

    protected static void Finish(LevelManager manager)
    {
        while (!manager.GameWinned)
            Scenes.Drive(manager.PlayerCar, manager.CheckGate.gameObject);
    }

    // What the save file holds.
    protected static GlobalsSingelton Saved() =>
        ES2.Load(MyGlobals.SaveSlot, new GameObject("Probe").AddComponent<GlobalsSingelton>());
}
