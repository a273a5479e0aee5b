// Stand-in for Microsoft.EntityFrameworkCore.DynamicLinq. The tree imports its namespace but calls
// none of its members: the string-based query operators it uses come from System.Linq.Dynamic.Core
// (Where, OrderBy, Select, ToDynamicListAsync), which this project references for its users.
namespace Microsoft.EntityFrameworkCore.DynamicLinq;

/// <summary>Holds no member: nothing in the tree calls one.</summary>
public static class EntityFrameworkDynamicQueryableExtensions
{
}
