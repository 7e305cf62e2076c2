// Stand-in for the Unity engine's TMPro and UnityEngine.UI.Extensions packages: src/ only names
// them in using lines. An empty namespace leaves no trace in an assembly, so src/Game.csproj
// compiles this file too.
namespace TMPro { }

namespace UnityEngine.UI.Extensions { }
