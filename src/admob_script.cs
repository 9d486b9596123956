/*
 * Builds an AdMob banner at the bottom of the screen when the component starts, loads it and keeps
 * it hidden. admob_show and admob_hide switch it on and off and record the state in a shared
 * static flag, so both need Start to have run first.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class admob_script : MonoBehaviour {

	private string device_id;
	private string AD_ID;
	private string APP_ID;
	private BannerView bannerView;

	/// <summary>
	/// Static, so shared by every instance; false until admob_show runs.
	/// </summary>
	public static bool admob_view_chk_bool;

	// Use this for initialization
	void Start () {

		APP_ID = "ca-app-pub-0000000000000000~0000000000";
		device_id = "YOUR_TEST_DEVICE_ID";
		AD_ID = "ca-app-pub-0000000000000000/0000000000";


		//New banner size with Id & Screen pos
		this.bannerView = new BannerView(AD_ID, AdSize.Banner, AdPosition.Bottom);
		
		
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")                     // Simulator.
			.AddTestDevice(device_id)  // My test device.
			.AddTestDevice("YOUR_SECOND_TEST_DEVICE_ID")
			.Build();
		
		//Load Banner
		bannerView.LoadAd(request);
		// Hiding right after the load request keeps the banner off screen until admob_show is
		// called.
		bannerView.Hide();
		
	}
	
	public void admob_show()
	{
		bannerView.Show();
		admob_view_chk_bool = true;
	}
	
	public void admob_hide()
	{
		bannerView.Hide();
		admob_view_chk_bool = false;
	}

}
