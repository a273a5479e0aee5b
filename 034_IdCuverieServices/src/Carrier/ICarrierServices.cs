using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Carrier;
using Id.Cuverie.Model.Common;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Carrier
{
    public interface ICarrierServices : IService
    {
        Task<IList<CarrierInfo>> GetAll();
        Task<IList<CarrierInfo>> GetAllWithFilter(CarrierFilterModel filter);
        Task<CarrierInfo> Get(string id);
    }
}
