/*
 * Declares read-only access to split types: all of them, those matching a filter model, or one by
 * id.
 */
using Id.Cuverie.Model.Marc;
using Id.Service.Base;

namespace Id.Cuverie.Services.Marc
{
    public interface ISplitTypeServices : IService
    {
        Task<IList<SplitTypeInfo>> GetAll();
        Task<IList<SplitTypeInfo>> GetAllWithFilter(SplitTypeFilterModel filter);
        Task<SplitTypeInfo> Get(string id);
    }
}
