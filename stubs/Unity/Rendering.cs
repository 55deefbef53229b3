// Stand-in for the UnityEngine.Rendering namespace: the game imports it (CardShuffler) but uses none of
// its types, so the namespace only has to exist.
namespace UnityEngine.Rendering
{
    internal static class RenderingNamespace { }
}
