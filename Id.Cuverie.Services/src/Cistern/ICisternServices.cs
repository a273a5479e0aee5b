using Id.Cuverie.Model.Cistern;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Cistern
{
    public interface ICisternServices : IService
    {
        /// <summary>
        /// Each read takes the abaques query flag, which is false when the caller omits it.
        /// </summary>
        Task<IList<CisternInfo>> GetAll([FromQuery] bool abaques=false);
        Task<IList<CisternInfo>> GetAllWithFilter(CisternFilterModel filter, [FromQuery] bool abaques = false);
        Task<CisternInfo> Get(string id,[FromQuery] bool abaques = false);
    }
}
