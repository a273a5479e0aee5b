using Id.Cuverie.Model.Carrier;
using Id.Service.Base;

namespace Id.Cuverie.Services.Carrier
{
    public interface ICarrierServices : IService
    {
        Task<IList<CarrierInfo>> GetAll();
        Task<IList<CarrierInfo>> GetAllWithFilter(CarrierFilterModel filter);
        Task<CarrierInfo> Get(string id);
    }
}
