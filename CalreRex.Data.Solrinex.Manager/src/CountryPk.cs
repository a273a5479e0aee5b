/*
 * Code-based key for gpays rows, turning its Code into a filter expression over CODPAY_PY.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class CountryPk
    : AbstractCodePk<gpays>
{
    public override Expression<Func<gpays, bool>> ToPredicate()
        => x => x.CODPAY_PY.Equals(Code);
}
