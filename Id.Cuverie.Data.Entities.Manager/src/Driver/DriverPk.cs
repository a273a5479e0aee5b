/*
 * Code key for chauff rows, matching the inherited Code against the CODCHA_CF column.
 */
namespace Id.Cuverie.Data.Entities.Manager.Driver;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class DriverPk : AbstractCodePk<chauff>
{
  public override Expression<Func<chauff, bool>> ToPredicate() => (x => x.CODCHA_CF.Equals(this.Code));
}
