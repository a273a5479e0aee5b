/*
 * Keys putiprf records for the AbstractManager base by their NUMENR_XX value, returning 0 when the
 * object is null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Parameters {
  public class HarvestFollowUpUserProfilesManager : AbstractManager<putiprf, uint>, IHarvestFollowUpUserProfilesManager {
    public override uint GetKey(putiprf obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
