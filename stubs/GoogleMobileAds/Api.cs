// Stand-in for types of the Google Mobile Ads SDK (not the SDK): the four that the interfaces in
// src/GoogleMobileAds/Common name. Nothing in the game calls those interfaces, so they stay empty.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
