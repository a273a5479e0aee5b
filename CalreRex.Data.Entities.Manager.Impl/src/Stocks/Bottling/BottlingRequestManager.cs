/*
 * Keys pdemtir records for the AbstractManager base by NUMENR_XX, giving 0 when the object is
 * null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Stocks.Bottling;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Bottling {
  public class BottlingRequestManager : AbstractManager<pdemtir, uint>, IBottlingRequestManager {
    public override uint GetKey(pdemtir obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
