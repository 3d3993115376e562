using UnityEngine;
using System.ComponentModel;

/** --- Enumerates ad size if you want to request or show a DisplayAd in a custom ad space in your application*/
public enum TapjoyDisplayAdSize {
    /// <summary>
    /// Each Description holds the ad size in pixels as width x height.
    /// </summary>
    [Description("320x50")]
    SIZE_320X50,
    [Description("640x100")]
    SIZE_640X100,
    [Description("768x90")]
    SIZE_768X90
};

/** --- Enumerates activity type that the Tapjoy SDK service can launch into connection with the application */
public enum TapjoyViewType {
    OFFERWALL,
    FULL_SCREEN_AD,
    DAILY_REWARD_AD,
    VIDEO_AD
};
