using Id.Cuverie.Model.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Base
{
    public interface IVineyardServices : IService
    {
        Task<IList<VineyardInfo>> GetAll([FromQuery] bool details = false);
        Task<IList<VineyardInfo>> GetAllWithFilter(VineyardFilterModel filter);
        Task<VineyardInfo> Get(string id, [FromQuery] bool details = false);
    }
}
