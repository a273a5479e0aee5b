/*
 * Keys pfampro records by NUMENR_XX, with 0 for null, and gives the base a default order of
 * ORDRES_XX then CODFAM_FD.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Products {
  public class ProductFamilyManager : AbstractManager<pfampro, uint>, IProductFamilyManager {
    public override uint GetKey(pfampro? obj) {
      if (obj != null) {
        return obj.NUMENR_XX;
      }
      return 0;
    }

    /// <summary>
    /// nameof keeps this order text in step if the properties are renamed.
    /// </summary>
    protected override string GetDefaultOrder() {
      return $"it.{nameof(pfampro.ORDRES_XX)}, it.{nameof(pfampro.CODFAM_FD)}";
    }
  }
}
