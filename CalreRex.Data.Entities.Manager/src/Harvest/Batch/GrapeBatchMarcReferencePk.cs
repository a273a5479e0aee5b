/*
 * Primary key over preflme rows: ToPredicate yields an expression matching the rows whose
 * CODREF_RL equals the inherited Code.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

public class GrapeBatchMarcReferencePk : AbstractCodePk<preflme>
{
    public override Expression<Func<preflme, bool>> ToPredicate()
    {
        return x => x.CODREF_RL.Equals(Code);
    }
}
