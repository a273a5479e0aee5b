using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product.Ingredients
{
    /// <summary>
    /// Manager contract for the "ingred" rows.
    /// </summary>
    public interface IIngredientManager : IManager<ingred, uint>
    {
    }
}
