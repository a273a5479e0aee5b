/*
 * Declares read-only access to thirds, one by id or all.
 */
using Id.Cuverie.Model.Third;
using Id.Service.Base;

namespace Id.Cuverie.Services.Third
{
    public interface IThirdServices : IService
    {
        Task<IList<ThirdInfo>> GetAll();
        Task<ThirdInfo> Get(string id);
    }
}
