/*
 * Binds AbstractManager to anaprod records with uint keys; GetKey reads NUMENR_XX and returns 0
 * for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
  public class SampleProductManager : AbstractManager<anaprod, uint>, ISampleProductManager
  {
    public override uint GetKey(anaprod obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
  }
}
