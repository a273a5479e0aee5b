using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Common;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Base
{
    public interface IVineyardFamilyServices : IService
    {
        Task<IList<VineyardFamilyInfo>> GetAll();
        Task<IList<VineyardFamilyInfo>> GetAllWithFilter(VineyardFamilyFilterModel filter);
        Task<VineyardFamilyInfo> Get(string id);
    }
}
