/*
 * Checks the intro scene in two cases. A first start writes the save and loads home about three
 * seconds later. A start with an existing save reads its levels back into the singleton.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void TheFirstStartSavesTheProgressAndHomeLoadsThreeSecondsLater()
    {
        Load("Intro");
        Assert.True(ES2.Exists(MyGlobals.SaveSlot));
        // Counting the 0.05 s load frame, home is absent at 2.85 s and present at 3.25 s.
        Scenes.Run(2.8f);
        Assert.Null(Find<HomeManager>());
        Scenes.Run(0.4f);
        Assert.NotNull(Find<HomeManager>());
    }

    [Fact]
    public void AStartWithASavePutsItsLevelsIntoTheSingleton()
    {
        GlobalsSingelton.Instance.Levels[4] = 3;
        GlobalsSingelton.Instance.SaveProgress();
        // The reset between saving and loading means the value checked next comes from the save.
        Engine.Reset();
        Load("Intro");
        Assert.Equal(3, GlobalsSingelton.Instance.Levels[4]);
    }
}
