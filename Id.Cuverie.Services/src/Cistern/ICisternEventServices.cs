using Id.Cuverie.Model.Cistern;
using Id.Service.Base;

namespace Id.Cuverie.Services.Cistern
{
    /// <summary>
    /// Read-only contract for cistern events: list all, list filtered, or fetch one by id.
    /// </summary>
    public interface ICisternEventServices : IService
    {
        Task<IList<CisternEventInfo>> GetAll();
        Task<IList<CisternEventInfo>> GetAllWithFilter(CisternEventFilterModel filter);
        Task<CisternEventInfo> Get(string id);
    }
}
