using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobScript : MonoBehaviour {
	
	public string AdUnitID;
	public static BannerView bannerView;
	
	// Use this for initialization
	void Start () {
		
		// One banner for the whole run, though the menu is loaded again.
		if(bannerView == null)
		{
			bannerView = new BannerView(AdUnitID, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd(new AdRequest.Builder().Build());
		}
	}
}
