// Stand-in for the AdmobAd ad plug-in: it keeps which banner is shown where (or none) and whether an
// interstitial is loaded, for the screen; it shows no real ad. Like the plug-in, it outlives level loads.
using UnityEngine;

public class AdmobAd : MonoBehaviour
{
	public enum BannerAdType { BANNER, SMART_BANNER, LARGE_BANNER }
	public enum AdLayout { TOP_CENTER, BOTTOM_CENTER }

	public string unitId, banner, interstitial;

	public static AdmobAd Instance()
	{
		GameObject plugin = GameObject.Find("AdmobAd");
		if (plugin == null)
		{
			plugin = new GameObject("AdmobAd");
			plugin.AddComponent<AdmobAd>();
			DontDestroyOnLoad(plugin);
		}
		return plugin.GetComponent<AdmobAd>();
	}

	public void Init(string adUnitId) { unitId = adUnitId; }
	public void LoadBannerAd(BannerAdType type, AdLayout layout, bool test) { banner = type + " at " + layout; }
	public void DestroyBannerAd() { banner = null; }
	public void LoadInterstitialAd() { interstitial = unitId; }
}
