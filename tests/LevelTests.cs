/*
 * Plays level scenes end to end. The tests cover start placement, checkpoint gate progress and the
 * finish sequence with its save and timed panels. They also cover star bands from the energy left,
 * energy loss with the lose panel, and scene changes from restart, next and home. Energy reads the
 * player car's energy, so damage from Scenes.Ram can be checked against it. Finish, from the base
 * class, drives the player through the gate until the manager reports a win.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static float Energy(LevelManager manager) => manager.PlayerCar.GetComponent<CarEnergyManager>().Energy;

    [Fact]
    public void ALevelStartsAloneWithTheCarOnWaypointZeroFacingWaypointOne()
    {
        var manager = StartLevel(3);
        // Of the 12 level roots, only the selected one, index 3, is active.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 12).Where(i => manager.Levels[i].activeSelf));
        var car = manager.PlayerCar.transform;
        // The car spawns one unit above waypoint 0 and faces waypoint 1 at a yaw of 45 degrees.
        Assert.Equal(GameObject.Find("Waypoint 0").transform.position + new Vector3(0, 1, 0), car.position);
        Assert.Equal(45, car.eulerAngles.y, 3);
        Assert.Same(manager.PlayerCar, Find<RCC_Camera>().playerCar);
        Assert.Same(car, Find<RCC_AIWaypointsContainer>().target);
        // The gate starts at checkpoint 1, not 0.
        Assert.Equal(manager.Poscheck[1].position, manager.CheckGate.position);
        var police = Object.FindObjectsOfType<RCC_AICarController>().Where(ai => ai.name == "PoliceCar(Clone)");
        // Each police clone spawns one unit above a start point, and the clones line up with the
        // start points in order.
        Assert.Equal(Object.FindObjectsOfType<PoliceStartPoint>().Select(p => p.transform.position + new Vector3(0, 1, 0)), police.Select(p => p.transform.position));
        Assert.True(manager.MiniMap.activeSelf);
        Assert.Equal(RCC_Settings.ControllerType.Mobile, RCC_Settings.Instance.controllerType);
    }

    [Fact]
    public void OnlyThePlayerMovesTheGateOnAndThePassAfterTheMarkedLastFinishes()
    {
        var manager = StartLevel(0);
        var gate = manager.CheckGate;
        // A collider that is not the player car leaves the checkpoint at 1.
        Scenes.Drive(new GameObject("Truck", typeof(Collider)), gate.gameObject);
        Assert.Equal(1, manager.CurrentCheckPoint);
        // Each player pass moves the gate to the next checkpoint. The gate's second child turns on
        // only once the last checkpoint is reached, and the pass after that wins.
        for (int i = 2; i < Scenes.Checkpoints; i++)
        {
            Assert.False(gate.GetChild(1).gameObject.activeSelf);
            Scenes.Drive(manager.PlayerCar, gate.gameObject);
            Assert.Equal(manager.Poscheck[i].position, gate.position);
        }
        Assert.True(gate.GetChild(1).gameObject.activeSelf);
        Assert.False(manager.GameWinned);
        Scenes.Drive(manager.PlayerCar, gate.gameObject);
        Assert.True(manager.GameWinned);
    }

    [Fact]
    public void FinishingStopsTheCarOpensAndSavesTheNextLevelThenShowsTheWinAndContinuePanels()
    {
        var manager = StartLevel(0);
        // A hit of 40 leaves 60 energy, which gives two stars under the bands below; that matches
        // the 2/3 fill checked later.
        Scenes.Ram(manager.PlayerCar, 40);
        Finish(manager);
        Assert.False(manager.PlayerCar.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Same(GameObject.Find("EndCopTarget").transform, Find<RCC_AIWaypointsContainer>().target);
        // The save is already written at the finish, before any panel appears.
        Assert.Equal(new[] { 2, 0 }, Saved().Levels.Take(2));
        // The win panel shows by 1.1 s and the stars fill by 4.1 s. The continue panel is still
        // hidden at 11.6 s and shows by 12.6 s.
        Scenes.Run(1.1f);
        Assert.Equal(1, manager.WinPanel.alpha);
        Scenes.Run(3f);
        Assert.Equal(2 / 3f, GameObject.Find("StarsFill").GetComponent<Image>().fillAmount);
        Scenes.Run(7.5f);
        Assert.Equal(0, manager.CtPanel.alpha);
        Scenes.Run(1f);
        Assert.Equal(1, manager.CtPanel.alpha);
    }

    /// <summary>
    /// Energy left is 100 minus damage. Under 20 damage gives 3 stars, 20 to 50 gives 2, just over
    /// 50 up to 70 gives 1, and over 70 gives 0. For example, 50.5 damage leaves 49.5 energy and
    /// one star.
    /// </summary>
    [Theory]
    [InlineData(19, 3)]
    [InlineData(20, 2)]
    [InlineData(50, 2)]
    [InlineData(50.5f, 1)]
    [InlineData(51, 1)]
    [InlineData(70, 1)]
    [InlineData(71, 0)]
    public void StarsComeFromTheEnergyLeftInBands(float damage, int stars)
    {
        var manager = StartLevel(0);
        Scenes.Ram(manager.PlayerCar, damage);
        Finish(manager);
        Assert.Equal(stars, manager.NbStars);
    }

    [Fact]
    public void TheLastLevelSavesItsStarsAndNextGoesHome()
    {
        // With no damage, level 11 earns 3 stars, and NextLevel from it loads the home scene
        // instead of another level.
        var manager = StartLevel(11);
        Finish(manager);
        Assert.Equal(3, Saved().Levels[11]);
        manager.NextLevel();
        Scenes.Run(0.05f);
        Assert.NotNull(Find<HomeManager>());
    }

    [Fact]
    public void CollisionsDrainTheEnergyAndTheLosePanelOpensOnce()
    {
        var manager = StartLevel(0);
        var log = Capture();
        // A hit of 30 takes energy from 100 to 70, and a further 80 stops at 0 instead of going
        // negative. The extra hit after the loss must not open the panel or show the ads a second
        // time.
        Scenes.Ram(manager.PlayerCar, 30);
        Assert.Equal(70, Energy(manager));
        Assert.False(manager.isGameLoosed);
        Scenes.Ram(manager.PlayerCar, 80);
        Assert.Equal(0, Energy(manager));
        Scenes.Ram(manager.PlayerCar, 10);
        Scenes.Run(1.1f);
        Assert.Equal(1, manager.LoosePanel.alpha);
        Assert.Single(Regex.Matches(log.ToString(), "video ad shown"));
        Assert.Single(Regex.Matches(log.ToString(), "ShowBannerNow"));
    }

    [Fact]
    public void RestartNextAndHomeHideTheBannerAndLoadTheirScene()
    {
        // Capture starts after StartLevel, so only the banner hides from the three scene changes
        // are counted.
        var manager = StartLevel(2);
        var log = Capture();
        manager.RestartLevel();
        Assert.Equal(1, manager.LoadPanel.alpha);
        Scenes.Run(0.05f);
        // Restart loads a new manager on the same level; Next then moves from level 2 to 3.
        Assert.NotSame(manager, Find<LevelManager>());
        Assert.Equal(2, Find<LevelManager>().CurrentSelectedLevel);
        Find<LevelManager>().NextLevel();
        Scenes.Run(0.05f);
        Assert.Equal(3, Find<LevelManager>().CurrentSelectedLevel);
        Find<LevelManager>().GoHome();
        Scenes.Run(0.05f);
        Assert.NotNull(Find<HomeManager>());
        Assert.Equal(3, Regex.Matches(log.ToString(), "HideInterScreenBanner").Count);
    }
}
