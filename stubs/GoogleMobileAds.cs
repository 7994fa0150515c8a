// Stand-in for the Google Mobile Ads plug-in, an ad service that isn't rebuilt: no ad is fetched,
// each call writes to the console what it does.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new();
    }

    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("Mobile Ads initialized with app id " + appId);
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;

            public AdRequest Build() => new();
        }
    }

    public class BannerView(string adUnitId, AdSize size, AdPosition position)
    {
        public void LoadAd(AdRequest request) => Console.WriteLine($"Banner {adUnitId} loaded at {position}");

        public void Show() => Console.WriteLine($"Banner {adUnitId} shown at {position}");

        public void Destroy() => Console.WriteLine($"Banner {adUnitId} destroyed");
    }
}
