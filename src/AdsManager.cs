/*
 * Requests a bottom banner and an interstitial on Start, then tries to show an ad at once. It
 * prefers a loaded interstitial and otherwise shows a ready Unity Ads ad and requests a fresh
 * interstitial.
 */
using UnityEngine;
using System;

public class AdsManager : MonoBehaviour {
		private GoogleMobileAds.Api.BannerView bannerView;
		private GoogleMobileAds.Api.InterstitialAd interstitial;
		private int count = 30;

		private void Awake() {
				
		}

		void Start(){
				

				RequestBanner();
				RequestInterstitial();
				// Runs right after the request, so unless the new interstitial already reports
				// loaded, it falls back to Unity Ads.
				showAdNow();
		}

		// Update is called once per frame
		void Update () {

		}

		public void showAd(){
				count += 20;
				// Reschedules itself before showing anything, with a delay 20 s longer each time:
				// 50 s, then 70, then 90.
				Invoke("showAd", count);
				if(interstitial != null){
						if (interstitial.IsLoaded()) {
								interstitial.Show();
						}
						else if(UnityEngine.Advertisements.Advertisement.IsReady()){
							UnityEngine.Advertisements.Advertisement.Show();
							RequestInterstitial ();
									
						}
				}else if(UnityEngine.Advertisements.Advertisement.IsReady()){
					UnityEngine.Advertisements.Advertisement.Show();
					RequestInterstitial ();
						
				}

		}

		public void showAdNow(){

				if(interstitial != null){
						if (interstitial.IsLoaded()) {
								interstitial.Show();
						}
						else if(UnityEngine.Advertisements.Advertisement.IsReady()){
								UnityEngine.Advertisements.Advertisement.Show();
								RequestInterstitial ();
						
						}
				}else if(UnityEngine.Advertisements.Advertisement.IsReady()){
					UnityEngine.Advertisements.Advertisement.Show();
					RequestInterstitial ();
					
				}
		}

		public void HandleConnectSuccess() {
		}
		
		public void HandleConnectFailure (){	
			Debug.Log("Tapjoy Connect Failure");
		}
		
		private void RequestBanner(){
				String adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
				bannerView = new GoogleMobileAds.Api.BannerView(
						adUnitId,
						GoogleMobileAds.Api.AdSize.Banner,					
						GoogleMobileAds.Api.AdPosition.Bottom);
				

				GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
						.Build();

				bannerView.LoadAd(request);
		}

		/// <summary>
		/// bannerView exists only after RequestBanner has run in Start.
		/// </summary>
		private void hideBanner() {
				bannerView.Hide();
		}

		private void showBanner() {
				bannerView.Show();
		}
		
		private void RequestInterstitial()
		{
				String adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

				// The previous interstitial is destroyed before being replaced, so only one exists
				// at a time.
				if(interstitial != null)
						interstitial.Destroy();

				// Create an interstitial.
				interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

				GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
						.Build();

				interstitial.LoadAd(request);

		}
}
