/*
 * Primary key over pgnqent rows: ToPredicate matches the rows whose CODGNQ_GN equals the inherited
 * Code.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class QualityNotationGridHeaderPk : AbstractCodePk<pgnqent>
{
    public override Expression<Func<pgnqent, bool>> ToPredicate()
    {
        return x => x.CODGNQ_GN.Equals(Code);
    }
}
