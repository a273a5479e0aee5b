using BriroDor.Base;

using System.Collections.Concurrent;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Point d'entrée pour les paramètres
    /// On doit force l'utilisation des instances car le middleware charge les paramètres
    /// </summary>
    public sealed class ParametersHandler
    {
        /// <summary>
        /// Keyed by the TenantInfo instance, so tenants only share an entry if TenantInfo equality
        /// says they are equal.
        /// </summary>
        private static ConcurrentDictionary<TenantInfo, ApplicationParameters> Instances = new ConcurrentDictionary<TenantInfo, ApplicationParameters>();

        /// <summary>
        /// One handler per tenant and user pair; entries are never removed, so the dictionary grows
        /// with each distinct user.
        /// </summary>
        private static ConcurrentDictionary<(TenantInfo, string), UserParametersHandler> UserInstances = new ConcurrentDictionary<(TenantInfo, string), UserParametersHandler>();

        /// <summary>
        /// Initialization statique
        /// </summary>
        static ParametersHandler()
        {
        }

        /// <summary>
        /// Méthode statique pour récupérer une instance des paramètres applicatifs
        /// </summary>
        /// <returns></returns>
        public static ApplicationParameters GetInstance(TenantInfo tenant)
        {
            // GetOrAdd may run the factory more than once under a race, but only one result is
            // stored and returned.
            return Instances.GetOrAdd(tenant, t =>
            {
                // Uses the outer tenant rather than the lambda argument; the two are equal by key.
                return new ApplicationParameters(tenant);
            });
        }

        /// <summary>
        /// Méthode statique pour récupérer une instance des paramètres utilisateurs
        /// </summary>
        /// <returns></returns>
        public static UserParametersHandler GetInstance(TenantInfo tenant, string user)
        {
            return UserInstances.GetOrAdd((tenant, user), t =>
            {
                return new UserParametersHandler(tenant, user);
            });
        }
    }
}
