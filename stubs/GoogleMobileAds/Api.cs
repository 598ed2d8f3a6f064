// Stand-in for the ads plug-in's request types: the ad clients' interfaces name them, nothing
// calls a member, and ads are not rebuilt.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}
