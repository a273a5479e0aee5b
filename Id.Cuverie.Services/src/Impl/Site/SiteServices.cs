/*
 * Serves site data over HTTP under the SiteServices route. Each action builds a SiteWorker over
 * the injected IDalCuverie. The filtered route converts the posted GenericFilterInfo into
 * FindOptions, and the id route wraps the code in a SiteKey.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Model.Site;
using Id.Cuverie.Services.Site;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Site
{
    [ApiController]
    [Route("SiteServices")]
    [ApiExplorerSettings(GroupName = "Site")]
    public class SiteServices : ControllerBase, ISiteServices
    {
        private readonly IDalCuverie dal;

        public SiteServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("site/")]
        public async Task<IList<SiteInfo>> GetAll()
        {
            SiteWorker reader = new SiteWorker(dal);
            return await reader.GetAll();
        }

        [HttpPost]
        [Route("site/")]
        public async Task<IList<SiteInfo>> GetAllWithFilter(SiteFilterModel filter)
        {
            SiteWorker reader = new SiteWorker(dal);
            FindOptions findOptions = CreateFindOptions(filter.Filter);
            return await reader.GetAll(findOptions);
        }

        [HttpGet]
        [Route("site/{id}/")]
        public async Task<SiteInfo> Get(string id)
        {
            SiteWorker reader = new SiteWorker(dal);
            SiteKey key = new SiteKey();
            // The route id becomes the site code exactly as received, with no trimming or case
            // change.
            key.Code = id;
            return await reader.GetByCode(key);
        }

        private FindOptions CreateFindOptions(GenericFilterInfo filter)
        {
            // Always returns an options object, empty when the filter is null or ActiveData has no
            // value, so the worker never gets null here.
            FindOptions findOptions = new FindOptions();
            // ActiveData true or false is converted by MappingTools.BoolToString into the string
            // form compared with ACTIVE_XX.
            if (filter != null && filter.ActiveData.HasValue)
                findOptions.AddCriterion(Criteria.Equals(SiteFields.ACTIVE_XX, Id.Common.Mapping.MappingTools.BoolToString(filter.ActiveData.Value)));
            return findOptions;
        }

    }
}
