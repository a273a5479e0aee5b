using Id.Cuverie.Model.Base;
using Id.Service.Base;

namespace Id.Cuverie.Services.Base
{
    public interface IColorGrapeServices : IService
    {
        Task<IList<ColorGrapeInfo>> GetAll();
        Task<ColorGrapeInfo> Get(string id);
    }
}
