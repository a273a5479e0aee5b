/*
 * Keys pfratyp records by NUMENR_XX, with 0 for null, and gives the base a default order of
 * ORDRES_XX then CODTFR_TF.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class FractionTypeManager : AbstractManager<pfratyp, uint>, IFractionTypeManager {
    public override uint GetKey(pfratyp? obj) {
      if (obj != null) {
        return obj.NUMENR_XX;
      }
      return 0;
    }

    /// <summary>
    /// nameof keeps this order text in step if the properties are renamed.
    /// </summary>
    protected override string GetDefaultOrder() {
      return $"it.{nameof(pfratyp.ORDRES_XX)}, it.{nameof(pfratyp.CODTFR_TF)}";
    }
  }
}
