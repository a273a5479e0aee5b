/*
 * Declares read-only access to splittings, as a list or by id, with details false by default.
 */
using Id.Cuverie.Model.Marc;
using Id.Service.Base;

namespace Id.Cuverie.Services.Marc
{
    public interface ISplittingServices : IService
    {
        Task<IList<SplittingInfo>> GetAll(bool details = false);
        Task<SplittingInfo> Get(string id, bool details = false);
    }
}
