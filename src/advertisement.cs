/*
 * Shows or removes an AdMob banner, chosen by loadtype, when the object starts. Types 0 and 3
 * destroy the banner, 1 loads one at the bottom center, and any other value loads a large top
 * banner and then an interstitial.
 */
using UnityEngine;
using System.Collections;

public class advertisement : MonoBehaviour {
	
	public static int ORIENTATION_UNDEFINED = 0;
	public static int ORIENTATION_PORTRAIT = 1;
	public static int ORIENTATION_LANDSCAPE = 2;
	public static int ROTATION_0 = 0;
	public static int ROTATION_90 = 1;
	public static int ROTATION_180 = 2;
	public static int ROTATION_270 = 3;
	public static int PORTRAIT = 0;
	public static int PORTRAIT_UPSIDEDOWN = 1;
	public static int LANDSCAPE = 2;
	public static int LANDSCAPE_LEFT = 3;
	public int loadtype;

	public static int loadagain = -1;

	void Start () {

		print("ad counted");
		loadagain++;
		print("ad loaded");
			AdmobAd.Instance().Init("YOUR_ADMOB_BANNER_UNIT_ID");


						
			
		if (loadtype == 0) {
			AdmobAd.Instance().DestroyBannerAd();
				} else if (loadtype == 1) {
					  
					// GetDeviceDefaultOrientation always returns ORIENTATION_UNDEFINED, so this
					// test fails and the plain BANNER call runs.
					if (GetDeviceDefaultOrientation() > ORIENTATION_UNDEFINED) {
							AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SMART_BANNER, AdmobAd.AdLayout.BOTTOM_CENTER, false);
					} else {
							AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER, AdmobAd.AdLayout.BOTTOM_CENTER, false);
					}
						} else {
								if (loadtype == 3) {
										AdmobAd.Instance().DestroyBannerAd();
								} else {
										if (GetDeviceDefaultOrientation() > ORIENTATION_UNDEFINED) {
											AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.LARGE_BANNER, AdmobAd.AdLayout.TOP_CENTER, false);
									} else {
							
											AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.LARGE_BANNER, AdmobAd.AdLayout.TOP_CENTER, false);
								
							// Init is called again with the interstitial unit ID before the
							// interstitial is loaded.
							AdmobAd.Instance().Init("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
							AdmobAd.Instance().LoadInterstitialAd();
					}
				}
		}
	// loadagain is incremented at the start of Start and reset here, so it is 0 once any Start has
	// finished.
	loadagain=0;
		}



	void Update(){
	
		// Both conditions stay true for type 0, so every frame starts another coroutine that
		// destroys the banner eight seconds later.
		if (loadtype == 0 && GetDeviceDefaultOrientation() == ORIENTATION_UNDEFINED) {
		
			StartCoroutine(DestroyBannerAdAfter(8.0f));
		
				}
	}
		IEnumerator DestroyBannerAdAfter (float delay) {
		
		yield return new WaitForSeconds(delay);
			AdmobAd.Instance().DestroyBannerAd();

	
		
		}
	public int GetDeviceDefaultOrientation(){
		return ORIENTATION_UNDEFINED;
	}
}
