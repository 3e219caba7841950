// Marker stand-in for the Detectives.CrazyMachines namespace, which src only names in using lines.
namespace Detectives.CrazyMachines
{
    internal static class NamespaceMarker
    {
    }
}
