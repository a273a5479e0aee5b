/*
 * Builds and caches one ModulesManager per tenant name, holding the tenant's specific code read
 * from MOD_SPECIF and the feature flags derived from it. GetInstance first returns a cached
 * instance when there is one. Otherwise it takes that tenant's semaphore, checks again,
 * initializes a new instance and only then stores it. Initialization reads the specific code,
 * switches on it to enable feature flags, then overwrites six flags from MOD_ parameters.
 * GetInstance does not reload an instance once it is cached.
 */
using Id.Cuverie.Data.Entities;
using BriroDor.Base;
using System.Collections.Concurrent;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Classe regroupant les paramètres généraux ne dépendant pas de l'utilisateur connecté d'une base Cuverie
    /// </summary>
    public sealed class ModulesManager
    {
        /// <summary>
        /// Keyed by tenant name, with a null name mapped to the empty string, so all unnamed
        /// tenants share one instance.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ModulesManager> Instances = new ConcurrentDictionary<string, ModulesManager>();

        /// <summary>
        /// One semaphore per tenant name, kept for the life of the process. It serialises only the
        /// building of that tenant's instance, so different tenants can initialize in parallel.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> Semaphores = new ConcurrentDictionary<string, SemaphoreSlim>();

        private TenantInfo tenant;

        /// <summary>
        /// Specific NX du logiciel
        /// </summary>
        public string Specific { get; private set; }

        /// <summary>
        /// Modules définis pour la base
        /// </summary>
        public ModulesDefinition Modules { get; private set; }

        private ModulesManager(TenantInfo tenant)
        {
            this.tenant = tenant;
        }

        /// <summary>
        /// Méthode de récupération de l'instance
        /// </summary>
        /// <param name="tenant"></param>
        /// <returns></returns>
        public static async Task<ModulesManager> GetInstance(TenantInfo tenant)
        {
            var tenantName = tenant.Name ?? string.Empty;
            // Fast path that takes no lock, since ConcurrentDictionary lookups are thread-safe.
            if(Instances.TryGetValue(tenantName, out var instance))
            {
                return instance;
            }

            var semaphore = GetSemaphore(tenant);

            await semaphore.WaitAsync();
            try
            {
                //Double check pattern pour éviter les problèmes de concurrence
                if (Instances.TryGetValue(tenantName, out var instance2))
                {
                    return instance2;
                }
                // The instance is stored only after Initialize finishes, so fast-path readers
                // never see it with Modules still null. If Initialize throws, nothing is stored,
                // the finally block releases the semaphore, and the next caller tries again.
                instance2 = new ModulesManager(tenant);
                await instance2.Initialize();
                Instances[tenantName] = instance2;
                return instance2;
            }
            finally
            {
                semaphore.Release();
            }
        }

        private static SemaphoreSlim GetSemaphore(TenantInfo tenant)
        {
            var tenantName = tenant.Name ?? string.Empty;
            // Under a race GetOrAdd may run the factory more than once, but only one SemaphoreSlim
            // is kept and returned to every caller. An initial count of 1 makes it act as a mutex.
            return Semaphores.GetOrAdd(tenantName, _ => new SemaphoreSlim(1));
        }

        /// <summary>
        /// Méthode d'initialisation qui permet de charger l'instance
        /// </summary>
        /// <returns></returns>
        public async Task<ModulesManager> Initialize()
        {
            // Creates a dal wrapper for this tenant, delegates to the overload that takes a dal,
            // and disposes the wrapper through the using declaration when the method ends.
            using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
            await Initialize(dal.Dal);
            return this;
        }

        /// <summary>
        /// Surcharge pour l'initialisation. Permet de passer un dal "externe" AVEC TRANSACTION
        /// </summary>
        /// <param name="dal"></param>
        /// <returns></returns>
        public async Task Initialize(ILanteNiaDal dal)
        {
            //Détermine globalement les spécifités
            Specific = await new ParametersHelper(dal).GetStringParameter("MOD_SPECIF");

            //Initialise les modules à partir de la spécificité
            await InitializeModules(dal);
        }

        /// <summary>
        /// Replaces Modules with a fresh all-false definition, so a repeated call does not keep
        /// flags from an earlier load. The switch matches exactly and is case-sensitive. A missing
        /// MOD_SPECIF row gives "" and falls to default, as does any unknown code, and no flag is
        /// switched on. For example, "MUMM" enables Grouping, Chaptalization,
        /// WinescanFossInterfaces and TransferEntryDocuments.
        /// </summary>
        private async Task InitializeModules(ILanteNiaDal dal)
        {
            Modules = new ModulesDefinition();
            switch (Specific)
            {
                case "CEV":
                    Modules.WinescanFossInterfaces = true;
                    break;
                case "CVC":
                    Modules.CvcWeighing = true;
                    Modules.WinescanFossInterfaces = true;
                    Modules.TransferEntryDocuments = true;
                    break;
                case "CRVC":
                case "COVAMA":
                case "TAIT":
                    Modules.WinescanFossInterfaces = true;
                    break;
                case "KRUG":
                    Modules.McVcpMails = true;
                    Modules.RegisterInterfaces = true;
                    Modules.MixingProjects = true;
                    break;
                case "FLAUJ":
                    Modules.SodimelInterfaces = true;
                    break;
                case "MARTEL":
                    Modules.SitesPermissions = true;
                    break;
                case "MC":
                    Modules.McVcpMails = true;
                    Modules.InterfacesChoice = true;
                    Modules.Chaptalization = true;
                    Modules.RegisterInterfaces = true;
                    Modules.PressingInterfaces = true;
                    Modules.NitrogenSupplement = true;
                    Modules.HarvestComposition = true;
                    break;
                case "MUMM":
                    Modules.Grouping = true;
                    Modules.Chaptalization = true;
                    Modules.WinescanFossInterfaces = true;
                    Modules.TransferEntryDocuments = true;
                    break;
                case "RABAST":
                    Modules.SodimelInterfaces = true;
                    Modules.CetimInterfaces = true;
                    break;
                case "PC":
                    Modules.PhChBacchusInterfaces = true;
                    break;
                case "PJ":
                    Modules.Grouping = true;
                    Modules.TastingOrder = true;
                    Modules.Chaptalization = true;
                    Modules.WinescanFossInterfaces = true;
                    Modules.TransferEntryDocuments = true;
                    break;
                case "VCP":
                    Modules.VcpBlendingTasting = true;
                    Modules.McVcpMails = true;
                    Modules.RegisterInterfaces = true;
                    Modules.VcpPreAssignments = true;
                    Modules.ProductPurchaseInformations = true;
                    Modules.MixingProjects = true;
                    Modules.ReleaseControl = true;
                    break;
                default:
                    break;
            }
            // These reads run after the switch and overwrite whatever it set. A missing row gives
            // false, and any nonzero numeric value gives true.
            var helper = new ParametersHelper(dal);
            Modules.OtherRegions = await helper.GetBoolParameter("MOD_AUTREG");
            Modules.ClearWinesModule = await helper.GetBoolParameter("MOD_VINCLA");
            Modules.SolrinexInterfaces = await helper.GetBoolParameter("MOD_LIEGRT");
            Modules.Ferments = await helper.GetBoolParameter("MOD_FERMEN");
            Modules.OenologicalProductsStock = await helper.GetBoolParameter("MOD_STKPOE");
            Modules.SitesPermissions = await helper.GetBoolParameter("MOD_DRTSIT");
        }

        /// <summary>
        /// Permet de savoir si un module spécifique est activé pour cette base
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public bool HasSpecific(params string[] values)
        {
            foreach (var value in values)
            {
                // Compares each value with Specific, exactly and case-sensitively, and stops at
                // the first match. For example, HasSpecific("MC", "VCP") returns true when
                // Specific is "VCP". Called with no arguments, the loop does not run and the
                // method returns false.
                if (string.Equals(value, Specific))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
