/*
 * Serves location data over HTTP under the LocationServices route. Every action creates its own
 * LocationWorker from the injected IDalCuverie. The filtered route first turns the posted
 * LocationFilter into FindOptions, and the lookup by id wraps the route value in a LocationKey
 * before asking the worker.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Site;
using Id.Cuverie.Services.Site;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Site
{
    [ApiController]
    [Route("LocationServices")]
    [ApiExplorerSettings(GroupName = "Location")]
    public class LocationServices : ControllerBase, ILocationServices
    {
        private readonly IDalCuverie dal;

        public LocationServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("location/")]
        public async Task<IList<LocationInfo>> GetAll()
        {
            LocationWorker reader = new LocationWorker(dal);
            return await reader.GetAll();
        }

        [HttpPost]
        [Route("location/find/")]
        public async Task<IList<LocationInfo>> GetAllWithFilter(LocationFilterModel filter)
        {
            LocationWorker reader = new LocationWorker(dal);
            // A null Filter produces null options here, so the worker receives null rather than an
            // empty criteria set.
            FindOptions findOptions = CreateFindOptions(filter.Filter);
            return await reader.GetAll(findOptions);
        }

        [HttpGet]
        [Route("location/{id}/")]
        public async Task<LocationInfo> Get(string id)
        {
            LocationWorker reader = new LocationWorker(dal);
            LocationKey key = new LocationKey();
            key.Code = id;
            return await reader.GetByCode(key);
        }

        private FindOptions CreateFindOptions(LocationFilter filter)
        {
            // Returning null rather than an empty FindOptions is what GetAll(findOptions) gets
            // when no filter was posted; SiteServices handles this case differently.
            if (filter == null)
                return null;
            FindOptions findOptions = new FindOptions();
            if (filter.Actif.HasValue)
                findOptions.AddCriterion(Criteria.Equals(LieuFields.ACTIVE_XX, MappingTools.BoolToString(filter.Actif.Value)));
            // Only null is skipped, so an empty Site string still adds an equality criterion on
            // CODSIT_SE.
            if (filter.Site != null)
                findOptions.AddCriterion(Criteria.Equals(LieuFields.CODSIT_SE, filter.Site));
            return findOptions;
        }

    }
}
