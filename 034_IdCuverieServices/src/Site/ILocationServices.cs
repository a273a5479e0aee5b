using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Site;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Site
{
    public interface ILocationServices : IService
    {
        Task<IList<LocationInfo>> GetAll();
        Task<IList<LocationInfo>> GetAllWithFilter(LocationFilterModel filter);
        Task<LocationInfo> Get(string id);
    }
}
