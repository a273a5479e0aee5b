// Namespaces that files of the upper parts import without using any of their classes. One
// internal marker per namespace lets those imports resolve.
namespace CalreRex.Info.Service.MappingProfile { internal static class NamespaceMarker { } }
namespace CalreRex.Info.Service.Interface.Common { internal static class NamespaceMarker { } }
