using BriroDor.Base;
using System.Diagnostics.CodeAnalysis;

namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Comparaison des tenants par leur nom
/// </summary>
internal class TenantComparer : IEqualityComparer<TenantInfo>
{
  /// <inheritdoc />
  public bool Equals(TenantInfo x, TenantInfo y)
  {
    if (x == null)
      return y == null;
    else if (y == null)
      return false;
    // Two tenants with no name are equal, which matches the empty-string key used by
    // ModulesManager.
    if (x.Name == null && y.Name == null)
      return true;
    return string.Equals(x.Name, y.Name);
  }

  /// <inheritdoc />
  public int GetHashCode([DisallowNull] TenantInfo obj)
  {
    // This hashes Name, so two distinct instances that are equal by name get the same hash.
    return obj.Name?.GetHashCode() ?? 0;
  }
}
