/*
 * Binds AbstractManager to fampro records with uint keys; GetKey reads NUMENR_XX and returns 0 for
 * a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Product
{
  public class ProductFamilyManager : AbstractManager<fampro, uint>, IProductFamilyManager
  {
    public override uint GetKey(fampro obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
  }
}
