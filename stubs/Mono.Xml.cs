// Marker stand-in for the Mono.Xml namespace, which src only names in using lines.
namespace Mono.Xml
{
    internal static class NamespaceMarker
    {
    }
}
