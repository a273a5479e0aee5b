/*
 * Binds AbstractManager to appell records with uint keys; GetKey reads NUMENR_XX and returns 0 for
 * a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Product
{
  public class AppellationManager : AbstractManager<appell, uint>, IAppellationManager
  {
    public override uint GetKey(appell obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
  }
}
