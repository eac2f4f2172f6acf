using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;


public class GlobalsSingelton : MonoBehaviour {

	GoogleMobileAdBanner SmartBanner;
	GoogleMobileAdBanner BigBanner;
	GoogleMobileAdBanner InterScreenBanner;

	public string PackageName;
	public int NbPlay = 0;


	public List<int> VideoToUnlockChar = new List<int> { 0, 3, 3, 3, 3, 3 };
	public List<int> Levels = new List<int>() { 0, -1, -1, -1, -1, -1,0, -1, -1, -1, -1, -1 };


	public int SelectedChar = 0;
	public int SelectedLevel = 0;

	// Quality
	public int QualityValue = 0;

	public bool zik = true;


	//---------------------------------------------------------------------
	#region FSingleton
	private static GlobalsSingelton m_Instance = null;
	public static GlobalsSingelton Instance {
		get {
			if( m_Instance == null ) {
				m_Instance = GameObject.FindObjectOfType( typeof( GlobalsSingelton ) ) as GlobalsSingelton;
				if( m_Instance == null ) {
					var prefab = Resources.Load( "GlobalsSingleton", typeof( GlobalsSingelton ) ) as GlobalsSingelton;
					m_Instance = Instantiate( prefab );
				}
			}
			return m_Instance;
		}
	}
	#endregion



	//--------------------------------------------------------------------------------------------------
	void Start() {


		DontDestroyOnLoad( this.gameObject );


		GoogleMobileAd.Init();


	}
	//--------------------------------------------------------------------------------------------------
	//SAVE STATISTICS
	public void SaveProgress() {
		ES2.Save( Instance, MyGlobals.SaveSlot );
		
	}

	//----------------------------------------------
	public void LoadInterstitial () {
		GoogleMobileAd.LoadInterstitialAd();
	}

	//----------------------------------------------
	public void ShowInterstitial() {
		GoogleMobileAd.ShowInterstitialAd();
	}
	//----------------------------------------------
	public void BannerInterScreen() {
		InterScreenBanner = GoogleMobileAd.CreateAdBanner(300, 100, GADBannerSize.BANNER );
	}


	//----------------------------------------------

	public void LoadSmartBanner() {
		SmartBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
		Debug.Log("Preparing Smart Banner *************************");
		SmartBanner.ShowOnLoad = false;
	}

	//----------------------------------------------
	void OnBannerLoadedAction( GoogleMobileAdBanner banner ) {
		banner.OnLoadedAction -= OnBannerLoadedAction;
		banner.Show();
	}

	//----------------------------------------------
	public void HideSmartBanner() {
		SmartBanner.Hide();
	}


	//----------------------------------------------
	public void ShowSmartBanner() {
		Debug.Log("Show Smart Banner *************************");
		SmartBanner.Show();
	}

	//----------------------------------------------
	public void ShowInterScrenBanner() {
		Debug.Log("ShowInterScreenBanner *****************");
		if( InterScreenBanner != null ) {
			GoogleMobileAd.DestroyBanner( InterScreenBanner.id );
			InterScreenBanner = null;
		}

		InterScreenBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.MiddleCenter, GADBannerSize.IAB_LEADERBOARD);
		InterScreenBanner.ShowOnLoad = false;

		InterScreenBanner.OnLoadedAction += PlaceInterScreenAdsOnScreen;


	}

	//----------------------------------------------
	public void PlaceInterScreenAdsOnScreen( GoogleMobileAdBanner banner ) {

		Debug.Log("PlaceInterScreenAdsOnScreen *****************");
		InterScreenBanner = banner;
		int _width = GoogleMobileAd.GetBanner( banner.id ).width;
		int _height = GoogleMobileAd.GetBanner( banner.id ).height;

		Vector2 p = new Vector2( Screen.width/4 + (_width/2), Screen.height/2 - (_height/2) );

		InterScreenBanner.SetBannerPosition( ( int ) p.x, ( int ) p.y );
	}
	//----------------------------------------------
	public void HideInterScreenBanner() {

		Debug.Log("HideInterScreenBanner *****************");
		if( InterScreenBanner != null ) {
			InterScreenBanner.Hide();
		}
	}
	//----------------------------------------------
	public void ShowInterScreenBannerNow() {
		Debug.Log("ShowBannerNow *****************");
		if( InterScreenBanner != null ) {
			InterScreenBanner.Show();
		}
	}

	//--------------------------------------------------------------------
	public void ShowAd() {
		if( Advertisement.IsReady() ) {
			Advertisement.Show();
		}
	}

	//*************************************************************************************************************************************
	public void MoreGame() {

		Application.OpenURL( "https://games.example/more" );
	}
	
	//---------------------------------------------------------------------
	public void RateGame() {
		
		#if UNITY_ANDROID
		
		Application.OpenURL( "market://details?id=" + PackageName);
		#endif
	}
	
	//---------------------------------------------------------------------------------------------
	public void GoToFb() {
		Application.OpenURL( "https://games.example/facebook" );
	}
	
	//---------------------------------------------------------------------------------------------
	public void GoToTwitter() {
		Application.OpenURL( "https://games.example/twitter");
	}
	//---------------------------------------------------------------------------------------------
	public void GoToGplus() {
		Application.OpenURL( "https://games.example/gplus");
	}
	//---------------------------------------------------------------------------------------------
	public void GoToYoutube() {
		Application.OpenURL( "https://games.example/youtube");
	}

}
