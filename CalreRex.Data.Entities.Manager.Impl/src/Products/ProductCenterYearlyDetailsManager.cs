/*
 * Keys pprovac records for the AbstractManager base by their NUMENR_XX value, returning 0 when the
 * object is null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class ProductCenterYearlyDetailsManager : AbstractManager<pprovac, uint>, IProductCenterYearlyDetailsManager {
    public override uint GetKey(pprovac obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
