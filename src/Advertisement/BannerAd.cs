using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

namespace ObdeVik.Advertisement
{
    public class BannerAd : MonoBehaviour
    {
        [Tooltip("AdMob App Id for iOS")]
        public string AppIdIOS;
        [Tooltip("Ad Unit Id for iOS")]
        public string AdUnitIdIOS;

        [Tooltip("AdMob App Id for Android")]
        public string AppIdAndroid;
        [Tooltip("Ad Unit Id for Android")]
        public string AdUnitIdAndroid;

        [Tooltip("Ad Position of the banner")]
        public AdPosition AdPosition;

        // Variables
        private BannerView bannerView;



        // MonoBehaviour event handler
        private void Start()
        {
            string AppId = "unexpected_platform";
            #if UNITY_ANDROID
                AppId = AppIdAndroid;

            #elif UNITY_IPHONE
                AppId = AppIdIOS;

            #endif

            MobileAds.Initialize(AppId);

            RequestBanner();
        }

        // MonoBehaviour event handler
        void OnEnable()
        {
            if (bannerView != null)
                RequestBanner();
        }

        // MonoBehaviour event handler
        void OnDisable()
        {
            bannerView?.Destroy();
        }

        // Request a banner ad
        void RequestBanner()
        {
            string AdUnitID = "unexpected_platform";
            #if UNITY_ANDROID
                AdUnitID = AdUnitIdAndroid;

            #elif UNITY_IPHONE
                AdUnitID = AdUnitIdIOS;

            #endif

            // Create an ad request.
            AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).Build();

            // Create a banner at the configured position
            bannerView = new BannerView(AdUnitID, AdSize.SmartBanner, AdPosition);

            // Load the banner with the request.
            bannerView.LoadAd(request);

            // Show the banner
            bannerView.Show();
        } // End of RequestBanner
    }
}
