/*
 * Keys prendtd records for the AbstractManager base by NUMENR_XX, giving 0 when the object is
 * null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class YearlyProductivityManager : AbstractManager<prendtd, uint>, IYearlyProductivityManager {
    public override uint GetKey(prendtd obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
