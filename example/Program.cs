// The console host: does the engine's part. It loads Intro, steps frames, and plays the game once
// through as a player would; what the game and the stand-ins log shows on the console.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scene builders must be registered before any load, since LoadLevel looks the name up in their
// list.
Scenes.Register();
Console.WriteLine("Save folder: " + Application.persistentDataPath);
// LoadLevel only queues the scene, which is built at the end of the next engine step, so nothing
// of Intro exists until Run steps frames.
Application.LoadLevel("Intro");
Scenes.Run(3.5f);
var globals = GlobalsSingelton.Instance;
Console.WriteLine("== Home. Progress (-1 locked, else stars): " + string.Join(" ", globals.Levels));

var home = UnityEngine.Object.FindObjectOfType<HomeManager>();
Scenes.Run(0.1f);
Console.WriteLine("> multiplayer panel, then back");
home.ShowMultiPanel();
home.BackFromMultiPanel();
Console.WriteLine("> interstitial, then the links");
globals.LoadInterstitial();
globals.ShowInterstitial();
globals.MoreGame();
globals.RateGame();
globals.GoToFb();
globals.GoToTwitter();
globals.GoToGplus();
globals.GoToYoutube();
Console.WriteLine("> level panel");
home.ShowLevel();
foreach (var level in UnityEngine.Object.FindObjectsOfType<BtLevel>())
{
    var fill = level.transform.FindChild("StarsFill").GetComponent<Image>().fillAmount;
    Console.WriteLine($"  {level.name}: " + (level.GetComponent<Button>().interactable ? $"open, stars fill {fill:0.##}" : "locked"));
}
Console.WriteLine("> clicks Level 1");
// FindObjectsOfType keeps creation order, so index 0 is the button BuildHome made first, Level 1;
// the click only does something if BtInit gave it a listener.
UnityEngine.Object.FindObjectsOfType<BtLevel>()[0].GetComponent<Button>().onClick.Invoke();
Scenes.Run(0.1f);

var manager = UnityEngine.Object.FindObjectOfType<LevelManager>();
var car = manager.PlayerCar;
Console.WriteLine($"== Game, level {manager.CurrentSelectedLevel + 1}: car at {car.transform.position}, heading {car.transform.eulerAngles.y:0}, gate at {manager.CheckGate.position}");
var zone = UnityEngine.Object.FindObjectOfType<ZoneActivator>();
Console.WriteLine("> drives into the chase zone");
Scenes.Drive(car, zone.gameObject);
// About 84 frames of 1/40 s pass before the zone's results are read.
Scenes.Run(2.1f);
Console.WriteLine($"  police AI on: {zone._ai.enabled}, siren: {zone.PoliceSound.isPlaying}, lights on: {zone.Lights.Count(l => l._light.enabled)}");
Console.WriteLine($"  minimap camera at {UnityEngine.Object.FindObjectOfType<miniCameraScript>().transform.position}, drawn at {Graphics.lastDrawn}; arrow heading {GameObject.Find("GateArrow").transform.eulerAngles.y:0}");
Console.WriteLine($"  sphere colliders still on: {UnityEngine.Object.FindObjectsOfType<SphereCollider>().Count(c => c.enabled)}");
Console.WriteLine("> a police car rams the car at 30");
// A relative velocity of (0, 0, 30) has magnitude 30, so CarEnergyManager takes energy from 100 to
// 70; that is above 0, so the level goes on.
Scenes.Ram(car, 30);
// Each pass puts the car on the gate's current position and sends the trigger; the loop ends only
// when the manager reports the win.
while (!manager.GameWinned)
{
    Console.WriteLine($"> drives through the gate at {manager.CheckGate.position}");
    Scenes.Drive(car, manager.CheckGate.gameObject);
    Scenes.Run(0.5f);
}
Console.WriteLine($"  siren: {zone.PoliceSound.isPlaying}");
Scenes.Run(4);
Console.WriteLine($"  win panel: {manager.WinPanel.alpha}, stars fill {GameObject.Find("StarsFill").GetComponent<Image>().fillAmount:0.##}");
Scenes.Run(8);
Console.WriteLine($"  continue panel: {manager.CtPanel.alpha}. Progress: " + string.Join(" ", globals.Levels));

Console.WriteLine("> next level");
manager.NextLevel();
Scenes.Run(0.1f);
// Looked up again after the frames, since a reloaded scene leaves the old reference pointing at a
// dropped object that compares equal to null.
manager = UnityEngine.Object.FindObjectOfType<LevelManager>();
Console.WriteLine($"== Game, level {manager.CurrentSelectedLevel + 1}");
// At 40 per ram, a fresh car at 100 goes to 60, then 20, then -20, which is clamped to 0 and
// reports the loss, so three passes run.
while (!manager.isGameLoosed)
{
    Console.WriteLine("> a police car rams the car at 40");
    Scenes.Ram(manager.PlayerCar, 40);
    Console.WriteLine($"  energy {manager.PlayerCar.GetComponent<CarEnergyManager>().Energy}");
}
Scenes.Run(1.1f);
Console.WriteLine($"  lose panel: {manager.LoosePanel.alpha}");
Console.WriteLine("> restart");
manager.RestartLevel();
Scenes.Run(0.1f);
manager = UnityEngine.Object.FindObjectOfType<LevelManager>();
Console.WriteLine($"== Game, level {manager.CurrentSelectedLevel + 1}, energy {manager.PlayerCar.GetComponent<CarEnergyManager>().Energy}");
Console.WriteLine("> home");
manager.GoHome();
Scenes.Run(0.1f);
// FindObjectOfType gives null when no live HomeManager is found, so this prints False if Home did
// not load.
Console.WriteLine("== Home: " + (UnityEngine.Object.FindObjectOfType<HomeManager>() != null));
