/*
 * Code key for fractyp rows, matching the inherited Code against the CODTFR_FT column.
 */
namespace Id.Cuverie.Data.Entities.Manager.Marc;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

public class SplittingTypePk : AbstractCodePk<fractyp>
{
  public override System.Linq.Expressions.Expression<System.Func<fractyp, System.Boolean>> ToPredicate() => (x => x.CODTFR_FT.Equals(this.Code));
}
