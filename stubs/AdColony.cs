// Stand-in for the AdColony SDK's types that the IAds interface names (outside code): empty, as
// nothing calls or implements IAds.
namespace AdColony
{
    public class AppOptions
    {
    }

    public class AdOptions
    {
    }

    public class Zone
    {
    }

    public class InterstitialAd
    {
    }
}
