/*
 * Lists the three ad zone kinds: interstitial, banner and native.
 */
namespace AdColony
{
    public enum AdZoneType
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }
}
