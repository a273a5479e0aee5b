using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;
using Id.Service;
using Id.Service.Cache;
using ZiggyCreatures.Caching.Fusion;

namespace Id.Cuverie.Info.Business.Maps;

using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Query;
using Id.Common.Query.Criteria;

/// <summary>
/// Gestion des paramètres pour l'API Maps au niveau des productions
/// </summary>
public class TimeTravelSettingsHandler {

    #region Constants

    /// <summary>
    /// Clef utilisée pour le cache
    /// </summary>
    private static readonly string CacheKey = "#PARAM#TimeTravelSettings";

    #endregion

    #region Fields

    private IDalCuverie dal;

    #endregion

    #region Constructors

    public TimeTravelSettingsHandler(IDalCuverie dal) {
        this.dal = dal;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Chargement des paramètres généraux en cache
    /// </summary>
    /// <returns>les paramètres</returns>
    public async Task<TimeTravelSettings> GetSettings() {
        IFusionCache cache = this.GetCache();
        // Settings are cached per tenant under a fixed key with long-term duration. Parameter
        // changes are seen only once the cache entry expires or is replaced.
        return await cache.GetOrSetAsync<TimeTravelSettings>(
            CacheKey,
            async (_) => {
                return await this.LoadSettings();
            },
            (options) => ParametersCacheHelper.SetCacheOptions(options, ParametersCacheDuration.LongTerm));
    }

    private async Task<TimeTravelSettings> LoadSettings() {
        TimeTravelSettings settings = new TimeTravelSettings();
        IParamcatManager manager = ManagerFactory.GetManager<IParamcatManager>();

        // Each parameter is read by category and code "01". A missing row leaves the setting null,
        // or false for IsEnabled.
        paramcat? param = await manager.GetParam(dal.Dal, "MOC_GEOADR", "01");
        // Only a numeric value of exactly 1 enables the feature. Any other value, or a missing
        // row, disables it.
        settings.IsEnabled = param?.VAMONE_PC == 1;

        param = await manager.GetParam(dal.Dal, "MOC_GEOFOU", "01");
        settings.ProviderName = param?.VATEXT_PC;

        param = await manager.GetParam(dal.Dal, "MOC_GEOURL", "01");
        settings.ProviderUrl = param?.VATEXT_PC;

        param = await manager.GetParam(dal.Dal, "MOC_GEOAPI", "01");
        settings.ProviderApiKey = param?.VATEXT_PC;

        // Extra provider options are two-level. Each MOC_GEOPAR row names a key in VATEXT_PC, and
        // the value is the MOC_GEOVAL parameter whose code is that key. This costs one extra query
        // per key.
        settings.ProviderCustomData = new Dictionary<string, string>();
        var opts = new FindOptions();
        opts.AddCriterion(Criteria.Equals("TYPCAT_PC", "MOC_GEOPAR"));
        IList<paramcat> resList = await manager.GetAllAsync(dal.Dal, opts);
        foreach (paramcat p in resList) {
            // Duplicate key names overwrite earlier ones. A key with no matching MOC_GEOVAL row is
            // stored with a null value.
            settings.ProviderCustomData[p.VATEXT_PC] = (await manager.GetParam(dal.Dal, "MOC_GEOVAL", p.VATEXT_PC))?.VATEXT_PC;
        }

        return settings;
    }

    private IFusionCache GetCache() {
        // The cache instance is chosen by tenant, which keeps one tenant's settings from being
        // served to another.
        return Caches.GetCache(this.dal.Tenant);
    }

    #endregion

}

/// <summary>
/// Paramètres utilisés par l'API Map
/// </summary>
public class TimeTravelSettings {

    /// <summary>
    /// Indique si l'api est active
    /// </summary>
    public bool IsEnabled { get; internal set; }

    /// <summary>
    /// Nom du fournisseur utilisé
    /// </summary>
    public string? ProviderName { get; internal set; }

    /// <summary>
    /// L'url de l'api
    /// </summary>
    public string? ProviderUrl { get; internal set; }
    
    /// <summary>
    /// Clef devant être envoyée au fournisseur de l'api Map
    /// </summary>
    public string? ProviderApiKey { get; internal set; }

    /// <summary>
    /// Paramètres additionnels dépendant du fournisseur
    /// </summary>
    public IDictionary<string, string?> ProviderCustomData { get; internal set; }

}
