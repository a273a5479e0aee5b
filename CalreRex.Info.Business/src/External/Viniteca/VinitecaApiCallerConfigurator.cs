/*
 * Posts context settings, either an entity list or a harvest campaign, to Viniteca for a caller's
 * user. Each successful post is recorded in a per-tenant cache for 15 minutes, and repeated calls
 * in that window are skipped. Each Post method reads its trace and asks it whether a post is
 * needed. It then loads the data, posts it through a caller built by VinitecaApiCallerFactory, and
 * stores a new trace only after a 2xx or 3xx status. The campaign trace also keeps the posted
 * value, so a changed campaign is posted at once.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca;
using BriroDor.Base;
using Id.Service.Caller;
using Id.Service.Cache;
using Id.Service.WebApiCore.Tools;
using NLog;
using System.Net;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.External.Viniteca;

public class VinitecaApiCallerConfigurator(VinitecaApiCaller caller, IDalApports dal)
{
    public async Task PostContextEntities(Func<Task<IEnumerable<string>>> entitiesLoader)
    {
        var lastPosting = await GetConfigurationTrace<ContextEntitiesConfigurationTrace, ConfigurationTraceData>();
        // A missing trace gives null, and null == false is false, so the post goes ahead. Only a
        // trace that reports no need to post returns early.
        if (lastPosting?.MustConfigureCaller(caller, null) == false)
        {
            return;
        }

        var entities = await entitiesLoader();
        // Nothing is posted and no trace is stored, so the loader runs again on the next call.
        if (entities is null || !entities.Any())
        {
            return;
        }

        var request =
            new VinitecaBodyRequest<IEnumerable<string>>("context/entities", entities);

        var vinitecaApiCallerFactory = new VinitecaApiCallerFactory(dal);
        // The post goes through a new caller from the factory, not through the caller whose user
        // name keys the trace.
        var client = await vinitecaApiCallerFactory.CreateCaller();
        var result = await client.Post(request);

        // Accepts 200–399. Any other status throws and leaves the cache unchanged.
        if (result.StatusCode is < HttpStatusCode.OK or >= HttpStatusCode.BadRequest)
        {
            throw new VinitecaException("Failed to post context entities");
        }

        await SetConfigurationTrace<ContextEntitiesConfigurationTrace, ConfigurationTraceData>(
            ContextEntitiesConfigurationTrace.Create(caller));
    }

    public async Task PostContextCampaign(Func<Task<string>> campaignLoader)
    {
        var lastPosting = await GetConfigurationTrace<HarvestCampaignConfigurationTrace, HarvestCampaignConfigurationTraceData>();
        // The campaign is loaded before the check because the campaign trace compares it with the
        // one posted last.
        var campaign = await campaignLoader();
        var data = new HarvestCampaignConfigurationTraceData { HarvestCampaign = campaign };
        if (lastPosting?.MustConfigureCaller(caller, data) == false)
        {
            return;
        }

        var request =
            new VinitecaBodyRequest<string>("context/campaign", campaign);

        var vinitecaApiCallerFactory = new VinitecaApiCallerFactory(dal);
        var client = await vinitecaApiCallerFactory.CreateCaller();
        var result = await client.Post(request);

        if (result.StatusCode is < HttpStatusCode.OK or >= HttpStatusCode.BadRequest)
        {
            throw new VinitecaException("Failed to post context campaign");
        }

        await SetConfigurationTrace<HarvestCampaignConfigurationTrace, HarvestCampaignConfigurationTraceData>(
            HarvestCampaignConfigurationTrace.Create(caller, data));
    }

    private async Task<T> GetConfigurationTrace<T, TData>()
        where T : ConfigurationTrace<TData>
        where TData : ConfigurationTraceData
    {
        // Traces live in the tenant's own cache, so tenants with the same user name do not share
        // them.
        var cache = Caches.GetCache(dal.Tenant);
        var key = GetConfigurationTraceKey<T, TData>(caller.Parameters.UserName);
        return await cache.GetOrDefaultAsync<T>(key);
    }

    private async Task SetConfigurationTrace<T, TData>(T trace) 
        where T : ConfigurationTrace<TData>
        where TData : ConfigurationTraceData
    {
        var cache = Caches.GetCache(dal.Tenant);
        var key = GetConfigurationTraceKey<T, TData>(trace.User);
        // The 15-minute expiry matches the window checked in MustConfigureCaller.
        await cache.SetAsync(key, trace, new FusionCacheEntryOptions(TimeSpan.FromMinutes(15)));
    }

    /// <summary>
    /// For example, ContextEntitiesConfigurationTrace for user "user1" gives
    /// "VTK_API_CALLER_ContextEntitiesConfigurationTrace_user1".
    /// </summary>
    private string GetConfigurationTraceKey<T, TData>(string userName) 
        where T : ConfigurationTrace<TData>
        where TData : ConfigurationTraceData => "VTK_API_CALLER_" + typeof(T).Name + "_" + userName;

    internal class ConfigurationTraceData; 
    
    internal class HarvestCampaignConfigurationTraceData : ConfigurationTraceData
    {
        public required string HarvestCampaign { get; init; }
    }

    internal abstract class ConfigurationTrace<TData> where TData: ConfigurationTraceData
    {
        public required string User { get; init; }
        public required DateTime ConfigurationInstant { get; init; }
        public TData Data { get; init; }

        /// <summary>
        /// A post is skipped only when the trace belongs to the caller's current user and was
        /// written less than 15 minutes ago by the local clock. The data argument is ignored here.
        /// </summary>
        public virtual bool MustConfigureCaller(VinitecaApiCaller caller, ConfigurationTraceData data)
        {
            if (caller.Parameters.UserName.Equals(User) && (DateTime.Now - ConfigurationInstant) < TimeSpan.FromMinutes(15))
            {
                return false;
            }
            return true;
        }
    }
    
    internal class ContextEntitiesConfigurationTrace : ConfigurationTrace<ConfigurationTraceData>
    {
        internal static ContextEntitiesConfigurationTrace Create(VinitecaApiCaller caller)
        {
            return new ContextEntitiesConfigurationTrace
            {
                User = caller.Parameters.UserName,
                ConfigurationInstant = DateTime.Now,
            };
        }
    }

    internal class HarvestCampaignConfigurationTrace : ConfigurationTrace<HarvestCampaignConfigurationTraceData>
    {
        public override bool MustConfigureCaller(VinitecaApiCaller caller, ConfigurationTraceData data)
        {
            // A changed campaign forces a post even inside the window. If "A" was posted 5 minutes
            // ago for the same user, "A" again is skipped and "B" is posted. The data passed in
            // must be HarvestCampaignConfigurationTraceData for the cast to succeed.
            if (string.Equals(((HarvestCampaignConfigurationTraceData)data).HarvestCampaign, Data.HarvestCampaign) == false)
            {
                return true;
            }
            
            return base.MustConfigureCaller(caller, data);
        }
        
        internal static HarvestCampaignConfigurationTrace Create(VinitecaApiCaller caller, HarvestCampaignConfigurationTraceData data)
        {
            return new HarvestCampaignConfigurationTrace
            {
                User = caller.Parameters.UserName,
                ConfigurationInstant = DateTime.Now,
                Data = data,
            };
        }
    }
}

public static class VinitecaApiCallerExtensions
{
    /// <summary>
    /// Builds a configurator for this caller and tenant data access, then awaits the callback,
    /// which can call PostContextCampaign or PostContextEntities.
    /// </summary>
    public static async Task Configure(this VinitecaApiCaller caller, IDalApports dal,
        Func<VinitecaApiCallerConfigurator, Task> func)
    {
        var configurator = new VinitecaApiCallerConfigurator(caller, dal);
        await func(configurator);
    }
}
