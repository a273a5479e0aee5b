/*
 * Declares create, read, update and delete of ingredients keyed by id; unlike the product
 * services, Update returns the ingredient info.
 */
using Id.Cuverie.Model.Product.Ingredients;
using Id.Service.Base;

namespace Id.Cuverie.Services.Product.Ingredients
{
    public interface IIngredientServices : IService
    {
        Task<IngredientInfo> Create(IngredientInfo data);
        Task Delete(string id);
        Task<IngredientInfo> Get(string id);
        Task<IList<IngredientInfo>> GetAll();
        Task<IngredientInfo> Update(string id, IngredientInfo data);
    }
}
