using UnityEngine;
using System.Collections;


/// <summary>
/// Wraps the Android AdMob controller: one shared static banner and one interstitial. Both use the
/// unit ids set on this component in the Inspector.
/// </summary>
public class AdScript : MonoBehaviour {

	public static string version = "1.1.4";

	public static bool adscriptInit = true;

	// Platform - 1:Unity
	public static int platform = 1;
	// Game - 100:Pro
	public static int game = 14;
	
	public bool bannerRefresh;
	public static GoogleMobileAdBanner banner;
	public string banner_ad_id;
	public string inter_ad_id;
	
	// ad unit id list
	// 0-Real Racer
	// 1-cb
	// 2-Offroad Beach
	// 3-BrightRacing
	// 4-Multi Storey
	// 5-Car Stunt Ride
	// 6-Cop Chase
	// 7-RaceMasters
	// 8-AirplaneFighter;
	// 9-Fotruto;
	// 10-City Car;
	// 11-Taxi;
	// 12-Offroad Train;
	// 13-Train Sim;
	// 14-Toy Race;
	// 15-Eurotrain Sim;
	// 16-Indian train sim;
	// 17-minicar racing challenge;
	public static string[,] adUnitIDCollection = new string[,] {
		   //  banner 						 interstitial
		  {"",""},										// 0
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 1
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 2
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 3
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 4
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 5
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 6
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 7
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 8
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 9
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 10
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 11
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 12
		  {"",""}, 																		// 13
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 14
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 15
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"}, 	// 16
		  {"ca-app-pub-0000000000000000/0000000000", 	"ca-app-pub-0000000000000000/0000000000"},	// 17
	};
	
	//
	//RateIt
	//
	public static string[] rateIt = new string[] {
			"",
			"http://play.google.com/store/apps/details?id=com.StudioGames.ToyCarChallenge", 			// 1-cb
			"itms-apps://itunes.apple.com/app/id884673135", 						// 2-Offroad Beach
			"http://play.google.com/store/apps/details?id=com.StudioGames.BusDriverHK", 				// 3-BrightRacing
			"itms-apps://itunes.apple.com/app/id908904054", 						// 4-Multi Storey
			"itms-apps://itunes.apple.com/app/id834400814", 						// 5-Car Stunt Ride
			"itms-apps://itunes.apple.com/app/id969066568", 						// 6-Cop Chase
			"itms-apps://itunes.apple.com/app/id811969135", 						// 7-RaceMasters
			"itms-apps://itunes.apple.com/app/id899481552", 						// 8-AirplaneFighter
			"itms-apps://itunes.apple.com/app/id967907482", 						// 9-Fotruto;
			"http://play.google.com/store/apps/details?id=com.StudioGames.TrainSimLite", 				// 10-City Car;
			"itms-apps://itunes.apple.com/app/id980861238", 						// 11-Taxi;
			"http://play.google.com/store/apps/details?id=com.StudioInteractive.EuroTrainSim", 		// 12-Offroad Train;
			"",																													// 13-Train Sim	
			"http://play.google.com/store/apps/details?id=com.StudioInteractive.IndianTrainSim",		// 14 - INDIA TRAIN SIM
			"itms-apps://itunes.apple.com/app/id1030248722",		// 15 - MINI CAR RACING CHALLENGE
		};
	//
	//MoreGames
	//
	public static string[] moreGames = new string[] {
			"itms-apps://itunes.apple.com/artist/id784724128",
			"http://play.google.com/store/apps/developer?id=Studio%20Interactive",
			"",
		};

void Start(){
		// RequestBanner has to run before the handlers below are attached, because it is what
		// assigns the static banner they subscribe to.
		RequestBanner();
	RequestInterstitial();
	banner.OnFailedLoadingAction += OnFailedLoadingAction;
	banner.OnLoadedAction += OnLoadedAction;
}

	
	// Initial the ad
	public IEnumerator Init() {
	// On Android, I recommend you to to add all banner request keywords directly in AndroidAdMobController Inspector
		
		// On Android You can assign keyword for intesitial/banner ad here:
		createAdRequestAndroid ();
		
		// Loading InterstitialAd:
		SA_Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd ();
		// The banner is shown before bannerRefresh is set, so a BannerPop started after Init keeps
		// looping.
		bannerShow();
		bannerRefresh = true;
		yield return null;

	}
	
	// To finish your ad initialization process.
	public void RequestBanner() {
		
		// The id comes from the Inspector field banner_ad_id, not from adUnitIDCollection.
		string adUnitId = banner_ad_id;
		SA_Singleton<AndroidAdMobController>.Instance.Init(adUnitId);
		
		// Smart-size banner anchored bottom-centre. Every call replaces the shared static banner.
		banner = SA_Singleton<AndroidAdMobController>.Instance.CreateAdBanner(TextAnchor.LowerCenter,GADBannerSize.SMART_BANNER);
		
	}
	
	// Loading Intesitial Ad
	
	public void RequestInterstitial() {
		
		string adUnitId = inter_ad_id;
		SA_Singleton<AndroidAdMobController>.Instance.SetInterstisialsUnitID(adUnitId);
		
		
	}
		
    // On Android You can assign keyword for intesitial/banner ad here:
	public void createAdRequestAndroid () {
		// Adds the keyword to the ad request for both banner and interstitial.
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword ("game");	
	}
	
	// Banner Hide
	public void bannerHide() {
		// Ad errors are caught and passed to FeatureManager.handleException, so a failing ad call
		// does not abort the game code that made it, such as the crash handler.
		try{
			banner.Hide ();
		}catch(System.Exception e)
		{	
			FeatureManager.handleException(e.StackTrace);	
		}
	}
	
	// Banner Show
	public void bannerShow() {
		try{
		banner.Show ();
		}catch(System.Exception e)
		{	
			FeatureManager.handleException(e.StackTrace);	
		}
	}
	
	// Refresh Banner
	public void refreshBanner()
	{
		try{
			banner.Refresh ();
		}catch(System.Exception e)
		{	
			FeatureManager.handleException(e.StackTrace);	
		}
	}
	
	/// <summary>
	/// Refreshes the banner every 15 seconds while bannerRefresh is true. Clearing the flag ends
	/// the loop after the current wait. WaitForSeconds uses scaled time, so refreshing stalls while
	/// Time.timeScale is 0 during pause.
	/// </summary>
	public IEnumerator BannerPop()
	{
		while(bannerRefresh) 
		{
			refreshBanner ();
			yield return new WaitForSeconds (15);
		}
		yield return null;
		yield return null;
	}
	
	// Interstitial Ad Show
	public	void ShowInterstitial() {
		
		try{
			SA_Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd ();
		}catch(System.Exception e)
		{	
			FeatureManager.handleException(e.StackTrace);	
		}
	}

	// Banner Actions
	void OnLoadedAction(GoogleMobileAdBanner banner) {
		// The handler unsubscribes itself, so only the first load is handled and later refreshes
		// do not hide the banner again.
		banner.OnLoadedAction -= OnLoadedAction;
		// Scene 0 is the one BacktoMenu loads. The banner is hidden there if its first load
		// finishes while that scene is open.
		if(Application.loadedLevel == 0)
			bannerHide ();
	}
	
	void OnFailedLoadingAction(GoogleMobileAdBanner banner) {
		// Also one-shot: only the first load failure reaches this handler.
		banner.OnFailedLoadingAction -= OnFailedLoadingAction;
	}
}
