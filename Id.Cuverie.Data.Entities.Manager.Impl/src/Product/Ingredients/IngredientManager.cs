/*
 * Binds AbstractManager to ingred records with uint keys; GetKey reads NUMENR_XX and returns 0 for
 * a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Product.Ingredients;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Product.Ingredients
{
  public class IngredientManager : AbstractManager<ingred, uint>, IIngredientManager
  {
    public override uint GetKey(ingred obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
  }
}
