using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Info.Business.Vineyard;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Service.Impl.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Base
{
    public interface IVineyardServices : IService
    {
        Task<IList<VineyardInfo>> GetAll([FromQuery] bool details = false);
        Task<IList<VineyardInfo>> GetAllWithFilter(VineyardFilterModel filter);
        Task<VineyardInfo> Get(string id, [FromQuery] bool details = false);
    }
}
