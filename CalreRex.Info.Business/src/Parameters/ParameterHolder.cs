using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Impl.Attributes;
using Id.Service.Impl.Common;
using System.Diagnostics.CodeAnalysis;
using CalreRex.Data.Entities.Manager.Parameters;
using Id.Common;
using ZiggyCreatures.Caching.Fusion;


namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Encapsulation des valeurs dans une classe pour pouvoir spécifier le paramètre [NotNull]
/// </summary>
/// <typeparam name="T">Type de la valeur</typeparam>
public class ParameterHolder<T>
{
  /// <summary>
  /// Value du paramètre
  /// </summary>
  public T Value { get; set; }

  /// <summary>
  /// Constructeur avec init à default(T)
  /// </summary>
  public ParameterHolder()
      : this(default(T))
  {
  } //end of constructeur ParametersHolder

  /// <summary>
  /// Constructeur avec initialisation explicite de value
  /// </summary>
  /// <param name="value">La Value à utiliser</param>
  public ParameterHolder(T value)
  {
    Value = value;
  }
}

/// <summary>
/// Utilitaire pour faciliter la définition du cache
/// </summary>
internal static class ParametersCacheHelper
{
  /// <summary>
  /// Définition du temps de cache des paramètres
  /// </summary>
  /// <param name="options">Les options de cache</param>
  /// <param name="duration">La durée du cache</param>
  internal static object SetCacheOptions(this FusionCacheEntryOptions options, ParametersCacheDuration duration)
  {
    // Picks the cache lifetime: ShortTerm 5 min, MidTerm 15, LongTerm 60. Any other value,
    // including one added to the enum later, gets 30 min.
    switch (duration)
    {
      case ParametersCacheDuration.ShortTerm:
        options.SetDuration(TimeSpan.FromMinutes(5));
        break;

      case ParametersCacheDuration.MidTerm:
        options.SetDuration(TimeSpan.FromMinutes(15));
        break;

      case ParametersCacheDuration.LongTerm:
        options.SetDuration(TimeSpan.FromMinutes(60));
        break;

      default:
        options.SetDuration(TimeSpan.FromMinutes(30));
        break;
    }
    // Returns the same options object it was given, so callers can chain calls or ignore the
    // return value.
    return options;
  }
}
