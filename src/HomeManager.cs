/*
 * Drives the home menu: Start collects every CanvasGroup in the scene, hides them all and shows
 * the first canvas, and most button handlers play the click sound, hide all groups, then show one
 * target group. Choosing a level stores its number on the global singleton before the Game scene
 * loads.
 */
using UnityEngine;

public class HomeManager : MonoBehaviour {

	public CanvasGroup[] AllCg ;
	public CanvasGroup HomeCg,LevelCg,MultiPanelCg,FirstCanvas,LoaderCg;
	public AudioSource BtSoundClic;
	// Use this for initialization
	void Start () 
	{
		// Collected once here, so canvas groups created later are never hidden by HideAllCg.
		AllCg = FindObjectsOfType<CanvasGroup>();
		HideAllCg();
		Tools3WG.ShowMeThatFuckingCanvas(FirstCanvas,true);
		GlobalsSingelton.Instance.ShowInterScrenBanner();
		GlobalsSingelton.Instance.LoadSmartBanner();


	}
	
	public void ShowMultiPanel()
	{
	  PlaySfx();
		HideAllCg();
		Tools3WG.ShowMeThatFuckingCanvas(MultiPanelCg,true);
	}

	public void BackFromMultiPanel()
	{
		ShowHome();
	}

	public void ShowLevel()
	{
		GlobalsSingelton.Instance.ShowSmartBanner();
	  PlaySfx();
		HideAllCg();
		// Each level button is reinitialised before the level canvas is shown.
		BtLevel[] lvl = FindObjectsOfType<BtLevel>();
		foreach (BtLevel item in lvl) 
		{
			item.BtInit();
		}
		Tools3WG.ShowMeThatFuckingCanvas(LevelCg,true);
	}

	public void ShowHome()
	{
	 	PlaySfx();
		HideAllCg();
		Tools3WG.ShowMeThatFuckingCanvas(HomeCg,true);
	}

	public void HideAllCg()
	{
		foreach(CanvasGroup cg in  AllCg)
		{
			Tools3WG.HideMeThatFuckingCanvas(cg,true);
		}
	}

	public void SetLevelAndLoad(int n)
	{
		GlobalsSingelton.Instance.ShowAd();
		GlobalsSingelton.Instance.SelectedLevel = n;
		Tools3WG.ShowMeThatFuckingCanvas(LoaderCg,true);

		Application.LoadLevel("Game");
	}

	public void ShowLoading()
	{
	  PlaySfx();
		Tools3WG.ShowMeThatFuckingCanvas(LoaderCg,true);
	}

	private void PlaySfx()
	{
		BtSoundClic.Play();
	}
}
