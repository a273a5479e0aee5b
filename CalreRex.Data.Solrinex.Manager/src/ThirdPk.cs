/*
 * Code-based key for gtiersp rows, turning its Code into a filter expression over CODTIE_TI.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class ThirdPk
    : AbstractCodePk<gtiersp>
{
    public override Expression<Func<gtiersp, bool>> ToPredicate()
        => x => x.CODTIE_TI.Equals(Code);

}
