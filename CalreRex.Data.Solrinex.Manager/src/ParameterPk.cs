/*
 * Code-based key for gparam rows, turning its Code into a filter expression over CODPAR_PG.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class ParameterPk
    : AbstractCodePk<gparam>
{
    public override Expression<Func<gparam, bool>> ToPredicate()
        => x => x.CODPAR_PG.Equals(Code);
}
