// Stand-in for the Android native plugin (ads, toasts, dialogs), which can't run here; the ad
// service is not rebuilt. A banner's refresh is an ad request: it loads with a unit id and fails
// with an empty one. What the phone would show is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SA_Singleton<T> where T : class, new() {
	static T instance;

	public static T Instance {
		get {
			if(instance == null)
				instance = new T();
			return instance;
		}
	}
}

public enum GADBannerSize { SMART_BANNER }

public class AndroidAdMobController {
	public string bannerUnitId;
	public string interstitialUnitId;
	public List<string> keywords = new List<string>();
	public bool interstitialLoaded;

	public void Init(string bannerUnitId) {
		this.bannerUnitId = bannerUnitId;
	}

	// A new banner each call.
	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		return new GoogleMobileAdBanner(bannerUnitId);
	}

	public void SetInterstisialsUnitID(string unitId) {
		interstitialUnitId = unitId;
	}

	public void AddKeyword(string keyword) {
		keywords.Add(keyword);
	}

	public void LoadInterstitialAd() {
		interstitialLoaded = !string.IsNullOrEmpty(interstitialUnitId);
	}

	// An interstitial is shown once; it has to be loaded again.
	public void ShowInterstitialAd() {
		Console.WriteLine(interstitialLoaded ? "interstitial shown" : "no interstitial loaded");
		interstitialLoaded = false;
	}
}

public class GoogleMobileAdBanner {
	public event Action<GoogleMobileAdBanner> OnLoadedAction = delegate {};
	public event Action<GoogleMobileAdBanner> OnFailedLoadingAction = delegate {};
	public bool shown;
	public int refreshes;
	string unitId;

	public GoogleMobileAdBanner(string unitId) {
		this.unitId = unitId;
	}

	public void Show() { shown = true; }
	public void Hide() { shown = false; }

	public void Refresh() {
		refreshes++;
		if(string.IsNullOrEmpty(unitId))
			OnFailedLoadingAction(this);
		else
			OnLoadedAction(this);
	}
}

public static class AndroidToast {
	public static void ShowToastNotification(string text, int seconds = 2) {
		Console.WriteLine("toast: " + text);
	}
}

public static class AndroidMessage {
	public static void Create(string title, string text) {
		Console.WriteLine("message: " + title + ": " + text);
	}
}
