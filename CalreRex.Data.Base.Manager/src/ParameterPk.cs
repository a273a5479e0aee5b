/*
 * Key for bpargen records that turns the inherited Code into an equality match on CODPAR_PG.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Base.Manager
{
    public class ParameterPk : AbstractCodePk<bpargen>
    {
        public override Expression<Func<bpargen, bool>> ToPredicate()
        {
            // Returns an expression tree rather than a delegate, so it can be inspected or
            // compiled, not only invoked.
            return bpargen => bpargen.CODPAR_PG.Equals(Code);
        }
    }
}
