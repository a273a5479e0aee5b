/*
 * Keys pfraval records by NUMENR_XX, with 0 for null, and gives the base a default order of
 * CODFRA_FR then CODTFR_TF.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class FractionValueManager : AbstractManager<pfraval, uint>, IFractionValueManager {
    public override uint GetKey(pfraval? obj) {
      if (obj != null) {
        return obj.NUMENR_XX;
      }
      return 0;
    }

    /// <summary>
    /// nameof keeps this order text in step if the properties are renamed.
    /// </summary>
    protected override string GetDefaultOrder() {
      return $"it.{nameof(pfraval.CODFRA_FR)}, it.{nameof(pfraval.CODTFR_TF)}";
    }
  }
}
