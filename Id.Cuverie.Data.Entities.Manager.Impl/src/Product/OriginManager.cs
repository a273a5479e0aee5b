/*
 * Binds AbstractManager to origine records with uint keys; GetKey reads NUMENR_XX and returns 0
 * for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Product
{
  public class OriginManager : AbstractManager<origine, uint>, IOriginManager
  {
    public override uint GetKey(origine obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
  }
}
