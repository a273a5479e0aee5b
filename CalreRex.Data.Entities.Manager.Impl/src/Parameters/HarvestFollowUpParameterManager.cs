/*
 * Keys putimcu records for the AbstractManager base by their NUMENR_XX value, returning 0 when the
 * object is null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Parameters {
  public class HarvestFollowUpParameterManager : AbstractManager<putimcu, uint>, IHarvestFollowUpParameterManager {
    public override uint GetKey(putimcu obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
