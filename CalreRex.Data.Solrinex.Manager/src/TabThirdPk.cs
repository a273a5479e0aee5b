/*
 * Code-based key for gongtie rows, turning its Code into a filter expression over CODONG_OT.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class TabThirdPk
    : AbstractCodePk<gongtie>
{
    /// <summary>
    /// Built as an expression tree so the comparison can be translated by a query provider.
    /// </summary>
    public override Expression<Func<gongtie, bool>> ToPredicate()
        => x => x.CODONG_OT.Equals(Code);

}
