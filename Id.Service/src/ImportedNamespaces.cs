// Namespaces that files of the upper parts import without using any of their classes. One
// internal marker per namespace lets those imports resolve.
namespace Id.Service.Impl.Base { internal static class NamespaceMarker { } }
namespace Id.Service.Impl.Common { internal static class NamespaceMarker { } }
namespace Id.Service.Impl.Attributes { internal static class NamespaceMarker { } }
namespace Id.Service.Signalr.Workers { internal static class NamespaceMarker { } }
namespace Id.Service.Signalr.Services { internal static class NamespaceMarker { } }
namespace Id.Service.Base.Workers { internal static class NamespaceMarker { } }
namespace Id.Service.Base.Filtering { internal static class NamespaceMarker { } }
namespace Id.Service.Base.Validation { internal static class NamespaceMarker { } }
namespace Id.Service.Exceptions.Service { internal static class NamespaceMarker { } }
namespace Id.Service.NewCaller { internal static class NamespaceMarker { } }
namespace Id.Service.Middlewares { internal static class NamespaceMarker { } }
namespace Id.Service.Mapping { internal static class NamespaceMarker { } }
namespace Id.Service.Helpers { internal static class NamespaceMarker { } }
namespace Id.Service.Fusion.Analyze { internal static class NamespaceMarker { } }
namespace Id.Service.Data { internal static class NamespaceMarker { } }
namespace Id.Service.Tools { internal static class NamespaceMarker { } }
