/*
 * Declares read-only access to sites: all, filtered by a model, or one by id.
 */
using Id.Cuverie.Model.Site;
using Id.Service.Base;

namespace Id.Cuverie.Services.Site
{
    public interface ISiteServices : IService
    {
        Task<IList<SiteInfo>> GetAll();
        Task<IList<SiteInfo>> GetAllWithFilter(SiteFilterModel filter);
        Task<SiteInfo> Get(string id);
    }
}
