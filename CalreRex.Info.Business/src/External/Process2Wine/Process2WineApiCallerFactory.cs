/*
 * Hands out Process2Wine callers per user and keeps each one in the tenant's FusionCache for 15
 * minutes. A cache miss builds a caller whose parameters load through Initialize, combining the
 * tenant's Process2Wine settings with the sector filter stored for that user.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Business.Parameters;
using Id.Common.Factory;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Cache;
using System.Threading.Tasks;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.External.Process2Wine
{
    public class Process2WineApiCallerFactory : IAsyncFactory<Process2WineApiCaller>
    {
        private readonly IDalApports dal;

        public Process2WineApiCallerFactory(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task<Process2WineApiCaller?> CreateAsync()
        {
            return await CreateAsync(LoginValidation.GetCurrentUser());
        }
        public async Task<Process2WineApiCaller?> CreateAsync(UserLogin user)
        {

            // Key and tag both come from the user id, so user 42 gets key P2WApiCaller_42 and tag
            // user:42, and that user's entry can be removed by tag.
            return await Caches.GetCache(dal.Tenant).GetOrSetAsync(GetCallerCacheKey(user.UserId), async key => await InternalCreateCaller(user), new ZiggyCreatures.Caching.Fusion.FusionCacheEntryOptions(System.TimeSpan.FromMinutes(15)), new[] { "user:" + user.UserId });
        }

        private async Task<Process2WineApiCaller> InternalCreateCaller(UserLogin user)
        {
            var caller = new Process2WineApiCaller();
            await caller.Initialize(async () =>
            {
                var parameters = await ParametersHandler.GetInstance(dal.Tenant).GetProcess2WineParameters();
                var mgr = ManagerFactory.GetManager<IHarvestFollowUpParameterManager>();
                // If no follow-up parameter exists for the user, the null-conditional leaves
                // SectorFilter null.
                parameters.SectorFilter = (await mgr!.GetByCode(dal.Dal, new HarvestFollowUpParameterPk() { Code = user!.UserId }).GetObjectAsync())?.SECTEU_CU;
                return parameters;
            });
            return caller;
        }
        private string GetCallerCacheKey(string user)
        {
            return "P2WApiCaller_" + user;
        }
    }
}
