using Id.Cuverie.Model.Base;
using Id.Service.Base;

namespace Id.Cuverie.Services.Base
{
    public interface IColorProductServices : IService
    {
        Task<IList<ColorProductInfo>> GetAll();
        Task<ColorProductInfo> Get(string id);
    }
}
