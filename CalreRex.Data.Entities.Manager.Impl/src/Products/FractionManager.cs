/*
 * Keys pfracti records by NUMENR_XX, with 0 for null, and gives the base a default order of
 * ORDRES_XX then CODFRA_FR.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class FractionManager : AbstractManager<pfracti, uint>, IFractionManager {
    public override uint GetKey(pfracti? obj) {
      if (obj != null) {
        return obj.NUMENR_XX;
      }
      return 0;
    }

    /// <summary>
    /// nameof keeps this order text in step if the properties are renamed.
    /// </summary>
    protected override string GetDefaultOrder() {
      return $"it.{nameof(pfracti.ORDRES_XX)}, it.{nameof(pfracti.CODFRA_FR)}";
    }
  }
}
