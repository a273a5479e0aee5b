// Namespace that a file of this part imports without using any of its classes. One internal
// marker lets the import resolve.
namespace CalreRex.Info.Service.Impl.Docs { internal static class NamespaceMarker { } }
