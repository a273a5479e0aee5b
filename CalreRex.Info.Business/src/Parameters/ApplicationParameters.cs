/*
 * Reads the tenant's application settings through that tenant's FusionCache. Flags and strings
 * come from the parameter manager, settings objects fill themselves through their own
 * LoadParameters, and the current harvest year comes from the year manager. Every read builds a
 * "#PARAM#"-prefixed key. Only when the cache has no entry for it does the code open a
 * "DalApportsWrapper" data access for the tenant, run the read and dispose the wrapper. Flags and
 * strings are cached for the long term by default, and settings objects for the mid term.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using Id.Common.Tools;
using BriroDor.Base;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>
    /// Classe qui s'occupe de régler le comportement de l'application en fonction
    /// des paramètres de cette application. Les traitements les concernant doivent
    /// indiquer ce comportement et chacun d'eux gère le comportement en fonction de ces choix
    /// </summary>
	public class ApplicationParameters
	{
        /// <summary>
        /// Picks both the cache instance and the data access wrapper opened on a cache miss, so all
        /// values read here belong to this tenant.
        /// </summary>
        private readonly TenantInfo tenant;

        public ApplicationParameters(TenantInfo tenant)
        {
            this.tenant = tenant;

		}

		/// <summary>
		/// Mode d'application
		/// </summary>
		/// <returns></returns>
		public async Task<bool> IsChampagneConfiguration()
		{
			// This is the only flag here that passes true as its default; the others pass false.
			return await GetBoolParameter("GENE_CONFIG_LOG", true);
		}

		/// <summary>
		/// Indique si on fonctionne en mode coopérative
		/// </summary>
		/// <returns></returns>
		public async Task<bool> IsCooperativeType()
		{
			return await GetBoolParameter("GENE_TYPE_COOP", false);
		}

		/// <summary>
		/// Calcul du lot de revendication
		/// </summary>
		/// <returns></returns>
		public async Task<ClaimHandlingType> ClaimHandlingType()
		{
			// The raw string is converted with EnumHelper.ToEnum. With no explicit default, the
			// empty string is what gets converted when the manager falls back to its default.
			return Id.Common.Tools.EnumHelper.ToEnum<ClaimHandlingType>((await GetStringParameter("GENE_REVEND_LQTE")));
		}

		/// <summary>
		/// Saisie des destinataires à la pesée
		/// </summary>
		/// <returns></returns>
		public async Task<bool> WithRecipientsInWeighing()
		{
			return await GetBoolParameter("PESE_DESTIN_GEST", false);
        }


        public async Task<string> GetDplcRecipient()
        {
            return await GetStringParameter("PESE_DESTIN_DPLC");
        }

        /// <summary>
        /// Calcul automatique de récolte terminée
        /// </summary>
        /// <returns></returns>
        public async Task<bool> AutoDetermineFinishedHarvest()
        {
          return await GetBoolParameter("PESE_GEST_LIVTER",false);
        }

        /// <summary>
        /// Saisie du quota
        /// </summary>
        /// <returns></returns>
        public async Task<bool> WithQuotas()
		{
			return await GetBoolParameter("GENE_QUOTAS_GEST", false);
		}

        /// <summary>
        /// Saisie du quota équipe
        /// </summary>
        /// <returns></returns>
        public async Task<bool> WithTeamQuotas()
        {
            return await GetBoolParameter("GENE_QUOEQU_GEST", false);
        }

        #region Param chargés depuis paramètres applicatifs
        public async Task<VinitecaParameters> GetVinitecaParameters()
        {
            return await GetLoadableParameters<VinitecaParameters>(nameof(VinitecaParameters));
        }

        public async Task<DocumentGeneratorParameters> GetDocumentGeneratorParameters()
        {
            return await GetLoadableParameters<DocumentGeneratorParameters>(nameof(DocumentGeneratorParameters));
        }

        public async Task<GatewayApiParameters> GetGatewayParameters()
        {
            return await GetLoadableParameters<GatewayApiParameters>(nameof(GatewayApiParameters));
        }

        public async Task<Process2WineParameters> GetProcess2WineParameters()
        {
            return await GetLoadableParameters<Process2WineParameters>(nameof(Process2WineParameters));
        }

        /// <summary>
        /// API tiers : Matériels de transport
        /// </summary>
        /// <returns></returns>
		public async Task<bool> WithVinitecaTicketTransportInterface()
		{
			return await GetBoolParameter("MVU_APIVTK_TIKTRP", false );
		}

        /// <summary>
        /// API Process2wine : Saisie des tickets d'apports
        /// </summary>
        /// <returns></returns>
		public async Task<bool> WithP2wIntakeTicketInterface()
		{
			return await GetBoolParameter("MCU_APIP2W_TICKET", false);
		}

        public async Task<bool> WithP2wAdvancementInterface()
        {
            return await GetBoolParameter("MCU_APIP2W_SUIAVC", false);
        }

        public async Task<string> GetParcelInterface()
        {
            // Passes "VTK" as the fallback value instead of the usual empty string.
            return await GetStringParameter("MCU_SURFAC_ORIG", "VTK");
        }
        #endregion

        #region chargement param dans l'objet en cache
        /// <summary>
        /// paramètres de la pesée camion
        /// </summary>
        /// <returns></returns>
		public async Task<WeighingSettings> GetWeighingSettings()
		{
			return await GetLoadableParameters<WeighingSettings>(nameof(WeighingSettings));
		}

        /// <summary>
        /// paramètre du poste de pesée lot
        /// </summary>
        /// <returns></returns>
		public async Task<GrapeBatchWeighingControlSettings> GetGrapeBatchWeighingControlSettings()
		{
			return await GetLoadableParameters<GrapeBatchWeighingControlSettings>(nameof(GrapeBatchWeighingControlSettings));
		}

        public async Task<DeliveryDataSettings> GetDeliveryDataSettings()
        {
            return await GetLoadableParameters<DeliveryDataSettings>(nameof(DeliveryDataSettings));
		}

        public async Task<string> GetCurrentYear()
        {
            // Cached under "#PARAM#CURRENT_HARVEST_YEAR" for the long term. Later calls reuse the
            // cached year and skip the year manager until the entry leaves the cache.
            return await LoadData<string>("CURRENT_HARVEST_YEAR", ParametersCacheDuration.LongTerm, async (dal) =>
            {
                return await ManagerFactory.GetManager<IYearManager>().GetCurrent(dal.Dal);
            });
        }

        #endregion

        #region Méthodes génériques
        private async Task<T> LoadData<T>(string parameter, ParametersCacheDuration duration, Func<IDalApports, Task<T>> loader)
		{
			var cache = GetCache();
			var key = GetParameterKey(parameter);

			// The factory runs only when the key is absent. The cache stores a ParameterHolder,
			// and .Value unwraps it for the caller.
			return (await cache.GetOrSetAsync(key, async _ =>
			{
				return await DoLoadParameter(loader);
			}, options => options.SetCacheOptions(duration))).Value;
        }

		private async Task<ParameterHolder<T>> DoLoadParameter<T>(Func<IDalApports, Task<T>> loader)
		{
			// The wrapper is disposed when the using block ends. The loader must therefore finish
			// all its work with dal before returning.
			using (IDalApports dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
			{
				var result = await loader(dal);

				return new ParameterHolder<T>(result);
			}
		}

		/// <summary>
		/// Scalar reads, LoadData and GetLoadableParameters all share the "#PARAM#" key space. A
		/// parameter name must not match another entry's name, such as a settings type name, or the
		/// cached value would have the wrong type.
		/// </summary>
		private async Task<T> GetParameter<T>(string parameter, ParametersCacheDuration duration,
			Func<ILanteNiaDal, IParameterManager, Task<T>> paramReader)
		{
			var cache = GetCache();
			var key = GetParameterKey(parameter);

			return (await cache.GetOrSetAsync(key, async _ =>
			{
				return await DoGetParameter(paramReader);
			}, options => options.SetCacheOptions(duration))).Value;
		}

		private async Task<ParameterHolder<T>> DoGetParameter<T>(Func<ILanteNiaDal, IParameterManager, Task<T>> paramReader)
		{
			using (IDalApports dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
			{
				// The parameter manager is fetched on each cache miss and handed, together with
				// the raw Dal, to the reader delegate.
				var manager = ManagerFactory.GetManager<IParameterManager>();
				var result = await paramReader(dal.Dal, manager);

				return new ParameterHolder<T>(result);
			}
		}

		/// <summary>
		/// defaultValue and duration are not part of the cache key. The first call for a given name
		/// decides what is cached, and later calls with a different default get that cached value
		/// back.
		/// </summary>
		public async Task<bool> GetBoolParameter(string parameter, bool defaultValue,
            ParametersCacheDuration duration = ParametersCacheDuration.LongTerm)
		{
			return await GetParameter(parameter, duration, async (dal, manager) =>
			{
				return await manager.ReadBoolParameter(dal, parameter, defaultValue);
			});
		}

		/// <summary>
		/// Same caching rule as GetBoolParameter. The empty-string default is passed to
		/// ReadStringParameter when none is given.
		/// </summary>
		public async Task<string> GetStringParameter(string parameter, string defaultValue = "",
            ParametersCacheDuration duration = ParametersCacheDuration.LongTerm)
		{
			return await GetParameter(parameter, duration, async (dal, manager) =>
			{
				return await manager.ReadStringParameter(dal, parameter, defaultValue);
			});
		}

		/// <summary>
		/// cette méthode est destinée aux paramètres qui peuvent charger des paramètres
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="parameterKey"></param>
		/// <returns></returns>
		private async Task<T> GetLoadableParameters<T>(string parameterKey) where T : ILoadableParameters, new()
		{
			var cache = GetCache();
			var key = GetParameterKey(parameterKey);

			// Unlike the scalar reads, the settings object itself is cached with no holder, and
			// always with MidTerm duration. Callers share the same instance until it expires.
			return await cache.GetOrSetAsync(key, async _ =>
			{
				return await RetrieveLoadableParameters<T>();
			}, options => options.SetCacheOptions(ParametersCacheDuration.MidTerm));
		}

		private async Task<T> RetrieveLoadableParameters<T>() where T : ILoadableParameters, new()
		{
			using (IDalApports dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
			{
				// new T() builds an empty object, and LoadParameters fills it from dal. For
				// example, Process2WineParameters reads its API profile and then its labels
				// through ParametersHelper.
				var result = new T();
				await result.LoadParameters(dal);

				return result;
			}
		}

		private string GetParameterKey(string parameter)
		{
			// For example, "GENE_TYPE_COOP" becomes "#PARAM#GENE_TYPE_COOP". There is no tenant in
			// the key because the cache itself is per tenant.
			return "#PARAM#" + parameter;
		}

		private ZiggyCreatures.Caching.Fusion.IFusionCache GetCache()
		{
			// The tenant decides which cache is returned, so identical keys for different tenants
			// never meet.
			return Id.Service.Cache.Caches.GetCache(tenant);
        }
        #endregion
    }
}
