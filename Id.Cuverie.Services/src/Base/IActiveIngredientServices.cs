using Id.Cuverie.Model.Base;
using Id.Service.Base;

namespace Id.Cuverie.Services.Base
{
    public interface IActiveIngredientServices : IService
    {
        Task<IList<ActiveIngredientInfo>> GetAll();
        Task<ActiveIngredientInfo> Get(string id);
    }
}
