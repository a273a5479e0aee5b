// Namespaces that earlier BriroDor versions filled and that upper parts still import. Their
// content has moved (query criteria and options to Id.Common.Query, keys, dal and managers to
// BriroDor.Base), so each one holds only this marker, which keeps those imports resolving.

namespace BriroDor.Query { internal static class NamespaceDoc { } }
namespace BriroDor.Query.Criteria { internal static class NamespaceDoc { } }
namespace BriroDor.Query.Criteria.Complex { internal static class NamespaceDoc { } }
namespace BriroDor.Query.Criteria.Simple { internal static class NamespaceDoc { } }
namespace BriroDor.Base.Transaction { internal static class NamespaceDoc { } }
namespace BriroDor.Business { internal static class NamespaceDoc { } }
namespace BriroDor.Datatype.Date { internal static class NamespaceDoc { } }
namespace BriroDor.Errors { internal static class NamespaceDoc { } }
namespace BriroDor.Helper { internal static class NamespaceDoc { } }
namespace BriroDor.Param { internal static class NamespaceDoc { } }
namespace BriroDor.Predicate { internal static class NamespaceDoc { } }
namespace BriroDor.Sql { internal static class NamespaceDoc { } }
namespace BriroDor.Tools { internal static class NamespaceDoc { } }
