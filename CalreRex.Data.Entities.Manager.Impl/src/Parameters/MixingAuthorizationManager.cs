/*
 * Keys pmelang records for the AbstractManager base by NUMENR_XX, giving 0 when the object is
 * null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Parameters {
  public class MixingAuthorizationManager : AbstractManager<pmelang, uint>, IMixingAuthorizationManager {
    public override uint GetKey(pmelang? obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
