// Stand-in for the Prime31, UnionAssets.FLE and Firebase.Analytics plugins and Unity's UnityEngine.SocialPlatforms: the scripts only import their namespaces, so each is empty.
namespace Prime31
{
}

namespace UnionAssets.FLE
{
}

namespace Firebase.Analytics
{
}

namespace UnityEngine.SocialPlatforms
{
}
