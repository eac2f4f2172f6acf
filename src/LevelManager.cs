/*
 * Sets up one level of a car chase and runs its checkpoint progress, win and loss flow, star
 * scoring and saved progress. Start turns on the chosen level, spawns the player and police cars,
 * collects the waypoint children as checkpoints and places the first gate. Each PlaceGate call
 * moves the gate one checkpoint forward. The call after the final one runs GameFinished, which
 * scores by car energy, stops the player, saves, and opens the win panels on timers. Restart and
 * next-level reload the scene, so Start runs again.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	public int CurrentSelectedLevel;
	public bool DebugLevel;
	public GameObject[] Levels;
	public PoliceCarReplacer _PoliceCarReplacer;
	public GameObject[] PoliceCarPrefabs;
	public GameObject PlayerCar;
	public GameObject PlayerCarPrefab;
	public GameObject MiniMap;
	public Transform CheckGate;
    public int CurrentCheckPoint = 0;
    public List<Transform> Poscheck = new List<Transform>();
    public bool GameWinned = false;
    public bool isGameLoosed = false;
	public ZoneActivator[] Activators;
	public CanvasGroup WinPanel;
	public CanvasGroup LoosePanel;
	public CanvasGroup LoadPanel;
	public float NbStars;
	public CanvasGroup CtPanel;
	public bool LastCheckPassed;
	
	private void Start () {
		Application.targetFrameRate = 40;
		// With DebugLevel set, the Inspector value of CurrentSelectedLevel is kept instead of the
		// global selection.
		if (!DebugLevel)
		{
			CurrentSelectedLevel = GlobalsSingelton.Instance.SelectedLevel;
		}

		if (Application.platform == RuntimePlatform.Android)
		{
			RCC_Settings.Instance.controllerType = RCC_Settings.ControllerType.Mobile;
		}
		else
		{
			RCC_Settings.Instance.controllerType = RCC_Settings.ControllerType.Keyboard;
		}

		_PoliceCarReplacer = FindObjectOfType<PoliceCarReplacer>();
        // Every level is hidden first so that only the selected index ends up active.
        foreach (var a in Levels)
        {
            a.gameObject.SetActive(false);
        }
        Levels[CurrentSelectedLevel].gameObject.SetActive(true);
		
		Transform transStartPos = GameObject.Find("Waypoint 0").transform;
		// The car spawns one unit above Waypoint 0 and then turns to face Waypoint 1.
		PlayerCar = Instantiate(PlayerCarPrefab, transStartPos.transform.position + new Vector3(0f,1f,0f), transStartPos.transform.rotation);
		PlayerCar.transform.LookAt(GameObject.Find("Waypoint 1").transform);
		MiniMap.gameObject.SetActive(true);		
		FindObjectOfType<RCC_Camera>().SetPlayerCar(PlayerCar);
		FindObjectOfType<RCC_AIWaypointsContainer>().target = PlayerCar.transform;

		// Checkpoints are the container's children in hierarchy order, so that order is the gate
		// order.
		Transform checkpointsList = FindObjectOfType<RCC_AIWaypointsContainer>().transform;
		foreach (Transform check in checkpointsList) {
			Poscheck.Add(check);
		}
		// CurrentCheckPoint starts at 0 and PlaceGate increments before use, so the first gate
		// goes on checkpoint 1, not on the start point.
		PlaceGate();

		PoliceStartPoint[] policestart = FindObjectsOfType<PoliceStartPoint>();
		foreach (PoliceStartPoint police in policestart) {
			Transform trans = police.transform;
			Instantiate(PoliceCarPrefabs[Random.Range(0,PoliceCarPrefabs.Length)], trans.position + new Vector3(0f,1f,0f), trans.rotation);
		}
		Activators = FindObjectsOfType<ZoneActivator>();
	}

	public void GameLoosed () {
		// The flag makes repeat calls do nothing, so the ad and the delayed lose panel happen
		// once.
		if(!isGameLoosed) {
			GlobalsSingelton.Instance.ShowAd();
			isGameLoosed = true;
			Invoke("ShowLoosePanel",1f);
		}
	}

	public void GameFinished () {
		GameWinned = true;
		float car_energy = FindObjectOfType<CarEnergyManager>().Energy;

		// Energy 85 gives 3 stars, 60 gives 2, 40 gives 1, and 10 gives 0.
		if(car_energy > 80)
			NbStars = 3;
		else if(car_energy >= 50 && car_energy <= 80)
			NbStars = 2;
        else if (car_energy >= 30 && car_energy < 50)
			NbStars = 1;
        else if(car_energy >= 0 && car_energy < 30)
			NbStars = 0;

		// Control is taken away and the police waypoint target moves to EndCopTarget, so chasers
		// stop following the player.
		PlayerCar.GetComponent<RCC_CarControllerV3>().canControl = false;
		FindObjectOfType<RCC_AIWaypointsContainer>().target = GameObject.Find("EndCopTarget").transform;
		foreach(ZoneActivator act in Activators) {
			act.DesactivateChase();
		}
		Debug.Log("GameFinished");
		// The panel opens one second later, but scoring and saving below run at once.
		Invoke("ShowWinPanel",1f);
		GlobalsSingelton.Instance.Levels[GlobalsSingelton.Instance.SelectedLevel] = (int)NbStars;
		// 11 is the last level index; below it, the next level's entry is set to 0.
		if(GlobalsSingelton.Instance.SelectedLevel < 11) {
			GlobalsSingelton.Instance.Levels[GlobalsSingelton.Instance.SelectedLevel+1] = 0;
		}
		GlobalsSingelton.Instance.Levels[GlobalsSingelton.Instance.SelectedLevel] = (int)NbStars;
		GlobalsSingelton.Instance.SaveProgress();
		Debug.Log("Save Finished");
	}

	public void ShowWinPanel() {
		GlobalsSingelton.Instance.ShowInterScreenBannerNow();
		Debug.Log("Win" + NbStars);
		Image ratio = GameObject.Find("StarsFill").GetComponent<Image>();
        // The bar fills to NbStars/3, for example 2 stars gives about 0.67, over one second after
        // a two-second delay. The continue panel opens 8 seconds after that.
        ratio.DOFillAmount(NbStars / 3, 1.0f).SetDelay(2).OnComplete(() => Invoke("ShowContinuePanel", 8f));
		
		Tools3WG.ShowMeThatFuckingCanvas(WinPanel, true);
	}

	public void ShowContinuePanel() {
		GlobalsSingelton.Instance.ShowAd();
		Tools3WG.ShowMeThatFuckingCanvas(CtPanel, true);
	}

	public void ShowLoosePanel() {
		GlobalsSingelton.Instance.ShowInterScreenBannerNow();
		Tools3WG.ShowMeThatFuckingCanvas(LoosePanel, true);
	}

	public void PlaceGate() {
		// Once the last checkpoint is set, the next call ends the race instead of moving the gate.
		if (LastCheckPassed) {
			GameFinished();
			return;
		}
		CurrentCheckPoint ++;
		Debug.Log("Placing Gate @" +  CurrentCheckPoint);
		// Example: with 5 checkpoints (0 to 4), the gate reaches index 4 on the fourth call.
		// Having no next point, it faces index 3 and shows child 1.
		if(CurrentCheckPoint == Poscheck.Count - 1) {			
			CheckGate.transform.position = Poscheck[CurrentCheckPoint].position;
			CheckGate.transform.LookAt(Poscheck[CurrentCheckPoint - 1].position);			
			CheckGate.transform.GetChild(1).gameObject.SetActive(true);
			LastCheckPassed = true;
		} else {
			CheckGate.transform.GetChild(1).gameObject.SetActive(false);
			CheckGate.transform.position = Poscheck[CurrentCheckPoint].position;
			// On other checkpoints, child 1 is hidden and the gate faces the next checkpoint.
			CheckGate.transform.LookAt(Poscheck[CurrentCheckPoint + 1].position);
		}
    }

	public void RestartLevel() {
		Tools3WG.ShowMeThatFuckingCanvas(LoadPanel, true);
		GlobalsSingelton.Instance.HideInterScreenBanner();
		// This reloads the same scene, and Start reads the same SelectedLevel again.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void NextLevel() {
		GlobalsSingelton.Instance.HideInterScreenBanner();
		// Start reads the incremented SelectedLevel on reload; after level 11, Home loads.
		if(GlobalsSingelton.Instance.SelectedLevel < 11) {
			GlobalsSingelton.Instance.SelectedLevel++;
			Tools3WG.ShowMeThatFuckingCanvas(LoadPanel, true);
			Application.LoadLevel(Application.loadedLevel);
		}
		else {
			Tools3WG.ShowMeThatFuckingCanvas(LoadPanel, true);
			Application.LoadLevel("Home");
		}
	}

	public void GoHome() {
		GlobalsSingelton.Instance.HideInterScreenBanner();
		Tools3WG.ShowMeThatFuckingCanvas(LoadPanel, true);	
		Application.LoadLevel("Home");
	}
}
