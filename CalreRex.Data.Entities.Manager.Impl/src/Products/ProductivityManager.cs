/*
 * Keys prendte records for the AbstractManager base by NUMENR_XX, giving 0 for null.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class ProductivityManager : AbstractManager<prendte, uint>, IProductivityManager {
    public override uint GetKey(prendte obj) {
      return obj?.NUMENR_XX ?? 0;
    }
  }
}
