using UnityEngine;

/// <summary>
/// Starts the ads: Init first, so that the banner is shown and bannerRefresh set before BannerPop
/// starts its refresh loop.
/// </summary>
public class Ui : MonoBehaviour {

	public static AdScript adscript;

	void Start () {
		adscript = GetComponent<AdScript>();
		StartCoroutine(adscript.Init());
		StartCoroutine(adscript.BannerPop());
	}
}
