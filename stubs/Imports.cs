// Stand-ins for namespaces that the scripts import and use nothing of: Unity's social platforms and
// ads, and the mobile ads package.
namespace UnityEngine.SocialPlatforms
{
}

namespace UnityEngine.Advertisements
{
}

namespace GoogleMobileAds.Api
{
}
