// Marker stand-in for the TLPLib logger namespace, which src only names in using lines.
namespace com.tinylabproductions.TLPLib.Logger
{
    internal static class NamespaceMarker
    {
    }
}
