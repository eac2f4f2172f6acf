// The console host's scenes: it builds in code what the Unity editor would hold (Intro, Home and
// Game, build order 0, 1, 2, and the prefabs), steps frames, and stands in for the physics: a car
// driving into a gate or zone, or a police car ramming it, is sent as a message. Art is left out.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code; Engine calls a builder when its scene loads, after dropping objects
/// whose root is not kept, so each build starts from scratch apart from kept objects.
/// </summary>
public static class Scenes
{
    public const int Checkpoints = 5; // "Waypoint 0" to "Waypoint 4" in each level

    public static void Register()
    {
        // Registration order sets the build indices that Application.LoadLevel(int) uses: Intro 0,
        // Home 1, Game 2.
        Engine.AddScene("Intro", () => Make<Intro>("Intro"));
        Engine.AddScene("Home", BuildHome);
        Engine.AddScene("Game", BuildGame);
    }

    // Steps the engine at 40 frames a second.
    public static void Run(float seconds)
    {
        // Steps of 1/40 s are added until the total reaches seconds, so 0.1 runs about four
        // frames: one to build a queued scene, and later ones for its Awake, Start and Update.
        for (float t = 0; t < seconds; t += 1 / 40f)
            Engine.Step(1 / 40f);
    }

    public static void Drive(GameObject car, GameObject trigger)
    {
        // The car is moved first so the trigger's handler sees it at the trigger's position; the
        // message carries the car's Collider, which is null if the car has none.
        car.transform.position = trigger.transform.position;
        trigger.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    }

    public static void Ram(GameObject car, float speed) =>
        car.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, speed) });

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent;
        return go;
    }

    static T Make<T>(string name, Transform parent = null) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

    static CanvasGroup Panel(string name) => Make(name, null, typeof(RectTransform), typeof(CanvasGroup)).GetComponent<CanvasGroup>();

    static Image Stars(Transform parent)
    {
        // Named StarsFill so BtLevel and the host can find it by name; the fill starts at 0
        // because Image defaults to 1.
        var image = Make("StarsFill", parent, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        image.fillAmount = 0;
        return image;
    }

    static void BuildHome()
    {
        var home = Make<HomeManager>("HomeManager");
        home.BtSoundClic = home.gameObject.AddComponent<AudioSource>();
        home.HomeCg = Panel("Home");
        home.LevelCg = Panel("Level");
        home.MultiPanelCg = Panel("MultiPanel");
        home.FirstCanvas = Panel("FirstCanvas");
        home.LoaderCg = Panel("Loader");
        for (int i = 0; i < 12; i++)
        {
            var button = Make("Level " + (i + 1), home.LevelCg.transform, typeof(RectTransform), typeof(Button), typeof(BtLevel));
            // LevelIndex 0 to 11 indexes the saved progress, so button Level 5 reads entry 4.
            button.GetComponent<BtLevel>().LevelIndex = i;
            Stars(button.transform);
        }
    }

    static void BuildGame()
    {
        var manager = Make<LevelManager>("LevelManager");
        manager.Levels = Enumerable.Range(0, 12).Select(BuildLevel).ToArray();
        var car = new GameObject("PlayerCar", typeof(Collider), typeof(CarEnergyManager), typeof(RCC_CarControllerV3)) { tag = "Player" };
        // Engine.Prefab takes the car and its children out of the scene list, so it is neither
        // stepped nor found and serves only as a copy source for Instantiate.
        manager.PlayerCarPrefab = Engine.Prefab(car);
        manager.PoliceCarPrefabs = new[] { Engine.Prefab(new GameObject("PoliceCar", typeof(RCC_AICarController))) };

        var gate = Make("CheckGate", null, typeof(Gate));
        Make("Arch", gate.transform);
        Make("FinishMark", gate.transform).SetActive(false);
        manager.CheckGate = gate.transform;

        manager.MiniMap = Make("MiniMap", null);
        Make<miniCameraScript>("MiniMapCamera", manager.MiniMap.transform).transform.position = new Vector3(0, 100, 0);
        // An inactive MiniMap hides its camera child from the frame loop and from FindObjectOfType
        // until it is set active again.
        manager.MiniMap.SetActive(false);
        var gui = Make<GUIManager>("GUIManager");
        gui.MiniMapTexture = new RenderTexture();
        gui.MiniMapMaterial = new Material();
        Make<LookAtGate>("GateArrow");

        var props = Make("Props", null, typeof(RemoveColliders), typeof(SphereCollider));
        Make("Cone", props.transform, typeof(SphereCollider));
        // StoredCone is inactive, so GetComponentsInChildren on Props skips its collider while
        // returning those of Props and Cone.
        Make("StoredCone", props.transform, typeof(SphereCollider)).SetActive(false);

        Make<RCC_Camera>("RCC Camera");
        Make("EndCopTarget", null).transform.position = new Vector3(0, 0, -500);

        manager.WinPanel = Panel("Win");
        Stars(manager.WinPanel.transform);
        manager.LoosePanel = Panel("Lose");
        manager.LoadPanel = Panel("Load");
        manager.CtPanel = Panel("Continue");
        foreach (var panel in new[] { manager.WinPanel, manager.LoosePanel, manager.LoadPanel, manager.CtPanel })
            Tools3WG.HideMeThatFuckingCanvas(panel, false);
    }

    // A level: its checkpoints zigzag north from x = 1000 * index; a chase zone sits past the
    // first, with a police car that has a siren and a blue and a red light.
    static GameObject BuildLevel(int index)
    {
        // For index 2, waypoint 3 lands at (2100, 0, 300): x adds 100 on odd waypoints and z grows
        // 100 per waypoint; the zone sits at (2050, 0, 150), between waypoints 1 and 2.
        var root = Make("Level " + (index + 1), null).transform;
        var waypoints = Make<RCC_AIWaypointsContainer>("Waypoints", root).transform;
        for (int w = 0; w < Checkpoints; w++)
            Make("Waypoint " + w, waypoints).transform.position = new Vector3(index * 1000 + w % 2 * 100, 0, w * 100);
        Make<PoliceStartPoint>("PoliceStart A", root).transform.position = new Vector3(index * 1000 - 20, 0, -30);
        Make<PoliceStartPoint>("PoliceStart B", root).transform.position = new Vector3(index * 1000 + 20, 0, -30);

        var zone = Make<ZoneActivator>("ChaseZone", root);
        zone.transform.position = new Vector3(index * 1000 + 50, 0, 150);
        var police = Make("ZonePolice", zone.transform, typeof(RCC_AICarController), typeof(AudioSource));
        zone._ai = police.GetComponent<RCC_AICarController>();
        zone.PoliceSound = police.GetComponent<AudioSource>();
        // The true/false pair yields the blue light first, then the red; both start disabled, so
        // no light is on at build time.
        zone.Lights = new[] { true, false }.Select(blue =>
        {
            var light = Make(blue ? "BlueLight" : "RedLight", police.transform, typeof(Light), typeof(LightAnim)).GetComponent<LightAnim>();
            light.isBlue = blue;
            light._light = light.GetComponent<Light>();
            light._light.enabled = false;
            return light;
        }).ToArray();
        return root.gameObject;
    }
}
