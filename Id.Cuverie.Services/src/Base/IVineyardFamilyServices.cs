using Id.Cuverie.Model.Base;
using Id.Service.Base;

namespace Id.Cuverie.Services.Base
{
    public interface IVineyardFamilyServices : IService
    {
        Task<IList<VineyardFamilyInfo>> GetAll();
        Task<IList<VineyardFamilyInfo>> GetAllWithFilter(VineyardFamilyFilterModel filter);
        Task<VineyardFamilyInfo> Get(string id);
    }
}
