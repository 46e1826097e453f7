// Stand-in for the UI namespaces the game names in its usings (UnityEngine.UI, uGUIAssist); the game uses none of their types.
namespace UnityEngine.UI
{
    internal static class Namespace { }
}

namespace uGUIAssist
{
    internal static class Namespace { }
}
