// Stand-in for the Google Mobile Ads plug-in, not the plug-in: no network and no ad. Each call
// prints one line of what it was asked.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Only one size and one position are defined here, while the plug-in offers several of each.
    /// </summary>
    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public List<string> test_devices = new List<string>();

        public class Builder
        {
            AdRequest request = new AdRequest();

            public Builder AddTestDevice(string device_id)
            {
                request.test_devices.Add(device_id);
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class BannerView
    {
        string ad_unit_id;

        public BannerView(string ad_unit_id, AdSize size, AdPosition position)
        {
            this.ad_unit_id = ad_unit_id;
            Console.WriteLine("banner " + ad_unit_id + ": new, " + size + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("banner " + ad_unit_id + ": load, test devices " + string.Join(", ", request.test_devices));
        }

        public void Show()
        {
            Console.WriteLine("banner " + ad_unit_id + ": show");
        }

        public void Hide()
        {
            Console.WriteLine("banner " + ad_unit_id + ": hide");
        }
    }
}
