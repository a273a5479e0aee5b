/*
 * Code key for fraction rows, matching the inherited Code against the CODFRA_FR column.
 */
namespace Id.Cuverie.Data.Entities.Manager.Marc;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

public class SplittingPk : AbstractCodePk<fraction>
{
  public override System.Linq.Expressions.Expression<System.Func<fraction, System.Boolean>> ToPredicate() => (x => x.CODFRA_FR.Equals(this.Code));
}
