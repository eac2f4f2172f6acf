/*
 * Checks two pieces of level-time behaviour through the shared test base. First, a zone wakes its
 * police car once and only for the player. Second, the minimap camera and gate arrow track the
 * player car, and the sphere colliders under one object are turned off. Each test starts a level
 * with StartLevel, moves objects with Scenes.Drive or advances time with Scenes.Run, then asserts
 * on component state.
 */
using UnityEngine;
using Xunit;

public class ChaseTests : GameTest
{
    [Fact]
    public void ThePlayerEnteringAZoneWakesItsPoliceCarOnceUntilTheFinish()
    {
        var manager = StartLevel(0);
        var zone = Find<ZoneActivator>();
        Light blue = zone.Lights[0]._light, red = zone.Lights[1]._light;
        // A collider that is not the player car must leave the zone's AI asleep.
        Scenes.Drive(new GameObject("Truck", typeof(Collider)), zone.gameObject);
        Assert.False(zone._ai.enabled);
        Scenes.Drive(manager.PlayerCar, zone.gameObject);
        Assert.True(zone._ai.enabled);
        Assert.True(zone.PoliceSound.isPlaying);
        // The checks sample the lights at 1.25 s, 1.75 s and 2.25 s: blue only, then neither, then
        // both.
        Scenes.Run(1.25f);
        Assert.Equal((true, false), (blue.enabled, red.enabled));
        Scenes.Run(0.5f);
        Assert.Equal((false, false), (blue.enabled, red.enabled));
        Scenes.Run(0.5f);
        Assert.Equal((true, true), (blue.enabled, red.enabled));
        // After the finish the siren stops, and entering the zone again does not restart it.
        Finish(manager);
        Assert.False(zone.PoliceSound.isPlaying);
        Scenes.Drive(manager.PlayerCar, zone.gameObject);
        Assert.False(zone.PoliceSound.isPlaying);
    }

    [Fact]
    public void TheMinimapFollowsTheCarTheArrowFacesTheGateAndSphereCollidersAreOff()
    {
        var car = StartLevel(0).PlayerCar.transform;
        car.position = new Vector3(5, 1, 7);
        car.eulerAngles = new Vector3(0, 30, 0);
        Scenes.Run(0.05f);
        var camera = Find<miniCameraScript>().transform;
        // The camera takes the car's x and z at a height of 100 and copies its yaw of 30.
        Assert.Equal(new Vector3(5, 100, 7), camera.position);
        Assert.Equal(30, camera.eulerAngles.y);
        // The viewport is given as fractions of a 1920x1080 screen, e.g. x = 0.03 * 1920 = 57.6.
        Assert.Equal(new Rect(0.03f * 1920, 0.05f * 1080, 0.18f * 1920, 0.28f * 1080), Graphics.lastDrawn);
        Assert.Equal(45, GameObject.Find("GateArrow").transform.eulerAngles.y, 3); // the gate is at (100, 0, 100)
        var props = Find<RemoveColliders>().transform;
        Assert.False(props.GetComponent<SphereCollider>().enabled);
        Assert.False(props.GetChild(0).GetComponent<SphereCollider>().enabled);
        Assert.True(props.GetChild(1).GetComponent<SphereCollider>().enabled); // inactive: skipped
    }
}
