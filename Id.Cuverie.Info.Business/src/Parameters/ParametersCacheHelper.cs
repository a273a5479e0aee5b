using ZiggyCreatures.Caching.Fusion;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Classe utilitaire pour la gestion du cache des paramètres avec FusionCache
    /// </summary>
    internal static class ParametersCacheHelper
    {
        /// <summary>
        /// Applique les options de durée au cache
        /// </summary>
        /// <param name="options"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        internal static object SetCacheOptions(FusionCacheEntryOptions options, ParametersCacheDuration duration)
        {
            // Maps the duration level to minutes: short 5, mid 15, long 60, and any other value
            // 30.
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
            
            // Returns the options it was given after changing them in place, typed as object.
            return options;
        }
    }
}
