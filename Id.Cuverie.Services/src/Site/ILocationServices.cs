/*
 * Declares read-only access to locations: all, filtered by a model, or one by id.
 */
using Id.Cuverie.Model.Site;
using Id.Service.Base;

namespace Id.Cuverie.Services.Site
{
    public interface ILocationServices : IService
    {
        Task<IList<LocationInfo>> GetAll();
        Task<IList<LocationInfo>> GetAllWithFilter(LocationFilterModel filter);
        Task<LocationInfo> Get(string id);
    }
}
