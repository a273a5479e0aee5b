/*
 * Serves read-only shipping-plan data over HTTP under the ShippingPlanServices route. Each action
 * builds a fresh ShippingPlanHandler over dal.Dal. The two list routes go through GetAllFunction,
 * which asks the handler for FindOptions and runs them through a ReadingServiceHelper over mvtent
 * rows keyed by uint. The detail, single and active routes call the handler directly, so their
 * results come from its own queries rather than from the generic reader.
 */
using Id.Common.Query;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.ShippingPlan;
using Id.Cuverie.Model.ShippingPlan;
using Id.Cuverie.Services.ShippingPlan;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.ShippingPlan
{
    [ApiController]
    [Route("ShippingPlanServices")]
    [ApiExplorerSettings(GroupName = "ShippingPlan")]
    public class ShippingPlanServices : ControllerBase, IShippingPlanServices
    {
        private IDalCuverie dal;

        public ShippingPlanServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("shippingplan/")]
        public async Task<IList<ShippingPlanEntInfo>> GetAll()
        {
            // A null filter is passed through unchanged, so the handler's CreateFindOptions
            // decides what the unfiltered query looks like.
            return await GetAllFunction(null);
        }

        [HttpPost]
        [Route("shippingplan/")]
        public async Task<IList<ShippingPlanEntInfo>> GetAllWithFilter(ShippingPlanFilterModel filter)
        {
            // Same path as GetAll but as POST, so the criteria travel in the body; only the
            // model's inner filter member reaches the handler.
            return await GetAllFunction(filter.filter);
        }

        [HttpPost]
        [Route("shippingplandetails/")]
        public async Task<IList<ShippingPlanInfo>> GetAllWithDetails(ShippingPlanFilterModel filter)
        {
            // Details bypass the generic reader and come back as ShippingPlanInfo, not the lighter
            // ShippingPlanEntInfo used by the list routes.
            ShippingPlanHandler handler = new ShippingPlanHandler(dal.Dal);
            return await handler.GetWithDetailFunction(filter.filter);
        }

        [HttpGet]
        [Route("shippingplan/{id}/")]
        public async Task<ShippingPlanEntInfo> Get(string id)
        {
            ShippingPlanHandler handler = new ShippingPlanHandler(dal.Dal);
            return await handler.GetShippingPlanEntInfo(id);
        }

        [HttpGet]
        [Route("activeshippingplan/{codeCiterne}/")]
        public async Task<ShippingPlanActiveInfo> GetActive(string codeCiterne)
        {
            ShippingPlanHandler handler = new ShippingPlanHandler(dal.Dal);
            // The tank code from the route is handed to the handler as given.
            return await handler.GetActive(codeCiterne);
        }

        private async Task<IList<ShippingPlanEntInfo>> GetAllFunction(ShippingPlanFilterInfo? filter)
        {
            ShippingPlanHandler handler = new ShippingPlanHandler(dal.Dal);
            // The options are awaited first because the reader below needs the finished criteria
            // before it can query.
            FindOptions findOptions = await handler.CreateFindOptions(filter);
            ReadingServiceHelper<ShippingPlanEntInfo, mvtent, uint> readerhelper =
                new ReadingServiceHelper<ShippingPlanEntInfo, mvtent, uint>();
            return await readerhelper.GetAllWithOptions(dal.Dal, findOptions);
        }

    }
}
