/*
 * Binds AbstractManager to ccharop records with uint keys; GetKey returns NUMENR_XX, or 0 for a
 * null record.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Product
{
  public class SpecificationsOperationsManager : AbstractManager<ccharop, uint>, ISpecificationsOperationsManager
  {
    public override uint GetKey(ccharop obj)
    {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
