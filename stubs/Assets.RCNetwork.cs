// Marker stand-in for the RCNetwork assets namespace, which src only names in using lines.
namespace Assets.RCNetwork
{
    internal static class NamespaceMarker
    {
    }
}
