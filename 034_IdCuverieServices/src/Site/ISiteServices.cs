using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Model.Site;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Site
{
    public interface ISiteServices : IService
    {
        Task<IList<SiteInfo>> GetAll();
        Task<IList<SiteInfo>> GetAllWithFilter(SiteFilterModel filter);
        Task<SiteInfo> Get(string id);
    }
}
