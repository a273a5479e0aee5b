using CalreRex.Data.Entities;
using CalreRex.Info.Model.Base;
using BriroDor.Base;
using System.Collections.Concurrent;

namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Gestion des paramètres
/// </summary>
public sealed class ParametersHandler
{
  /// <summary>
  /// Tous les objets des paramètres
  /// </summary>
  private static ConcurrentDictionary<TenantInfo, ApplicationParameters> Instances;

  static ParametersHandler()
  {
    Instances = new ConcurrentDictionary<TenantInfo, ApplicationParameters>();
  }

  /// <summary>
  /// Retourne la liste des paramètres pour le tenant donné.
  /// </summary>
  public static ApplicationParameters GetInstance(TenantInfo tenant)
  {
    // The key is the TenantInfo instance with the default comparer, so two instances for the same
    // tenant create separate parameter sets. Under a race the factory may run twice, but only one
    // result is kept.
    return Instances.GetOrAdd(tenant, (t) => new ApplicationParameters(tenant));
  }
}
