// Stand-ins for the namespaces that src/ names in using lines (P31, GooglePlayGames, SimpleJSON,
// Mono) and for the ad plug-in's MonoBehaviourGUI base class (Prime31).
namespace Prime31
{
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour { }
}

namespace P31 { internal static class Namespace { } }

namespace GooglePlayGames { internal static class Namespace { } }

namespace SimpleJSON { internal static class Namespace { } }

namespace Mono { internal static class Namespace { } }
