/*
 * Binds AbstractManager to engag records with uint keys; GetKey reads NUMENR_XX and returns 0 for
 * a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Planning
{
  public class CommitmentManager : AbstractManager<engag, uint>, ICommitmentManager
  {
    public override uint GetKey(engag obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }
  }
}
