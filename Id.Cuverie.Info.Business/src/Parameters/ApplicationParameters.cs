/*
 * Reads per-tenant application settings by their parameter codes and returns them as typed values,
 * storing each one in the tenant's FusionCache. Every public getter passes a code and a cache
 * duration to one of the typed private readers, and each reader goes through GetParameter.
 * GetParameter builds the cache key and, only on a cache miss, opens a DAL wrapper and reads the
 * value through ParametersHelper. The press center, Docadmin and fermentation monitoring getters
 * use the same miss-only pattern, but they cache a whole loaded object under their own key.
 */
using ZiggyCreatures.Caching.Fusion;
using Id.Service.Cache;
using Id.Cuverie.Model.Parameter;
using BriroDor.Base;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.Parameters;

public class ApplicationParameters
{
    /// <summary>
    /// The tenant picks both the FusionCache instance and the DAL wrapper opened on a miss, so
    /// entries are kept apart per tenant.
    /// </summary>
    private readonly TenantInfo tenant;

    public ApplicationParameters(TenantInfo tenant)
    {
        this.tenant = tenant;
    }

    /// <summary>
    /// Returns a constant false and reads no parameter.
    /// </summary>
    public bool IsArchive()
    {
        return false;
    }

    public async Task<DateTime?> GetArchiveDate()
    {
        return await GetDateParameter("ARC_DATMVT", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> WithNonValidVolumes()
    {
        return await GetBoolParameter("PAR_PNVMVT", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> UseSampleFromExternalLabs()
    {
        return await GetBoolParameter("ANA_LABEXT", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> GetTankAbacusHandling()
    {
        return await GetBoolParameter("CUV_GESABQ", ParametersCacheDuration.LongTerm);
    }

    public async Task<WinemakingStageKind> GetWinemakingStage()
    {
        var result = await GetNumericParameter("PAR_GSTADE", ParametersCacheDuration.LongTerm);
        // The stored number is truncated to int and cast with no range check. For example, 2.9
        // becomes stage 2, and a number with no named enum member is still returned as that raw
        // enum value.
        return (WinemakingStageKind) (int) result;
    }

    public async Task<string> GetYear()
    {
        return await GetStringParameter("PAR_ANNEEV", ParametersCacheDuration.LongTerm);
    }

    public async Task<string> GetDefaultSite()
    {
        return await GetStringParameter("DFT_SITE", ParametersCacheDuration.LongTerm);
    }

    public async Task<DateTime?> GetHarvestStartDate()
    {
        return await GetDateParameter("PAR_DEBVEN", ParametersCacheDuration.LongTerm);
    }

    public async Task<DateTime?> GetHarvestEndDate()
    {
        return await GetDateParameter("PAR_FINVEN", ParametersCacheDuration.LongTerm);
    }

    public async Task<string> GetAlcFermentationSampleGroup()
    {
        return await GetStringParameter("FER_CODANG", ParametersCacheDuration.LongTerm);
    }

    public async Task<string> GetMalFermentationSampleGroup()
    {
        return await GetStringParameter("FML_CODANG", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> IsFermentationMonitoringPerSite()
    {
        return await GetBoolParameter("FER_PARSIT", ParametersCacheDuration.LongTerm);
    }

    public async Task<string> GetCisternEntryOperation()
    {
        return await GetStringParameter("EMO_CODOPE", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> IsClaimHandled()
    {
        return await GetBoolParameter("PAR_GESREV", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> IsBioHandled()
    {
        return await GetBoolParameter("PAR_REVBIO", ParametersCacheDuration.LongTerm);
    }

    public async Task<bool> CantChangeTank()
    {
        return await GetBoolParameter("PAR_MVTIRV", ParametersCacheDuration.LongTerm);
    }

    public async Task<int> GetBarrelsMode()
    {
        // The cast truncates first, then any value outside 1..2 falls back to 1. For example, a
        // stored 2 stays 2, while 0, 3 or -1 all give 1.
        var mode = (int) await GetNumericParameter("CUV_GESFUT", ParametersCacheDuration.LongTerm);
        if (mode < 1 || mode > 2)
        {
            mode = 1;
        }

        return mode;
    }

    public async Task<DateTime?> GetOenologicalProductStockStart()
    {
        return await GetDateTimeParameter("DAT_STKPOE", ParametersCacheDuration.LongTerm);
    }

    public async Task<PressCenterParameters> GetPressCenterParameters(string site)
    {
        var cache = GetCache();
        // Each site gets its own entry: site "S1" is cached under "#PARAM#PressCenter#S1", so
        // loaded parameters for one site are never returned for another.
        var cacheKey = GetParameterKey("PressCenter#" + site);
        return await cache.GetOrSetAsync(cacheKey, 
            async _ => 
            {
                // The wrapper is opened inside the factory, so a cache hit reaches no database,
                // and the using disposes it once LoadParameters has finished.
                using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                var result = new PressCenterParameters(site);
                await result.LoadParameters(dal);
                return result;
            },
            opts => ParametersCacheHelper.SetCacheOptions(opts, ParametersCacheDuration.LongTerm));
    }

    public async Task<DocadminParameters> GetDocadminParameters()
    {
        var cache = GetCache();
        // The trailing "#" separates this composite key from plain parameter codes, and all
        // Docadmin settings share this single entry.
        var cacheKey = GetParameterKey("Docadmin#");
        return await cache.GetOrSetAsync(cacheKey, 
            async _ => 
            {
                using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                var result = new DocadminParameters();
                await result.LoadParameters(dal);
                return result;
            },
            opts => ParametersCacheHelper.SetCacheOptions(opts, ParametersCacheDuration.LongTerm));
    }

    /// <summary>
    /// Shared cache-aside path behind every single-value getter. paramReader chooses how the raw
    /// parameter is converted, and it is invoked only when the factory runs on a miss.
    /// </summary>
    private async Task<T> GetParameter<T>(string parameter, ParametersCacheDuration duration,
        Func<ILanteNiaDal, ParametersHelper, Task<T>> paramReader)
    {
        var cache = GetCache();
        var cacheKey = GetParameterKey(parameter);
        var result = await cache.GetOrSetAsync(cacheKey, 
            async _ => 
            {
                using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                var helper = new ParametersHelper(dal.Dal);
                // The read value is wrapped in a ParameterHolder before it is cached, and the line
                // after the call unwraps it, so the cache holds holder objects rather than raw
                // values.
                return new ParameterHolder<T>(await paramReader.Invoke(dal.Dal, helper));
            },
            options => ParametersCacheHelper.SetCacheOptions(options, duration));
        return result.Value;
    }

    public async Task<FermentationMonitoringParameters> GetFermentationMonitoringParameters(
        FermentationMonitoringType type)
    {
        // Only Alcoholic and Malolactic have parameter sets; any other value throws before the cache is
        // touched.
        var typeStr = type switch
        {
            FermentationMonitoringType.Alcoholic => "FER",
            FermentationMonitoringType.Malolactic => "FML",
            _ => throw new ArgumentException("Unknown fermentation type")
        };

        var cache = GetCache();
        // The key carries the type code, so the alcoholic and malolactic sets are cached apart,
        // under "#PARAM#FermentationMonitoring_FER#" and "#PARAM#FermentationMonitoring_FML#".
        var cacheKey = GetParameterKey($"FermentationMonitoring_{typeStr}#");
        return await cache.GetOrSetAsync(cacheKey, 
            async _ => 
            {
                using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                var result = new FermentationMonitoringParameters();
                // The same FER or FML code used in the key is handed to the loader.
                await result.LoadParameters(dal, typeStr);
                return result;
            },
            opts => ParametersCacheHelper.SetCacheOptions(opts, ParametersCacheDuration.LongTerm));
    }

    private async Task<string> GetStringParameter(string parameter, ParametersCacheDuration duration)
    {
        return await GetParameter(parameter, duration,
            async (dal, helper) => await helper.GetStringParameter(parameter));
    }

    private async Task<DateTime?> GetDateParameter(string parameter, ParametersCacheDuration duration)
    {
        return await GetParameter(parameter, duration,
            async (dal, helper) => await helper.GetDateParameter(parameter));
    }

    private async Task<DateTime?> GetDateTimeParameter(string parameter, ParametersCacheDuration duration)
    {
        return await GetParameter(parameter, duration,
            async (dal, helper) => await helper.GetDateTimeParameter(parameter));
    }

    private async Task<bool> GetBoolParameter(string parameter, ParametersCacheDuration duration)
    {
        return await GetParameter(parameter, duration,
            async (dal, helper) => await helper.GetBoolParameter(parameter));
    }

    private async Task<double> GetNumericParameter(string parameter, ParametersCacheDuration duration)
    {
        return await GetParameter(parameter, duration,
            async (dal, helper) => await helper.GetNumericParameter(parameter));
    }

    /// <summary>
    /// Every key is prefixed, so "PAR_ANNEEV" becomes "#PARAM#PAR_ANNEEV". The composite getters
    /// pass their suffixed names through here too, so all keys share one namespace inside the
    /// tenant cache.
    /// </summary>
    private string GetParameterKey(string parameter)
    {
        return "#PARAM#" + parameter;
    }

    private IFusionCache GetCache()
    {
        // The cache is looked up on each call rather than kept in a field.
        return Caches.GetCache(tenant);
    }
}
