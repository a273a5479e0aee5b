/*
 * Primary key over pntqual rows: ToPredicate matches the rows whose CODNOT_NQ equals the inherited
 * Code.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class QualityNotationPk : AbstractCodePk<pntqual>
{
    public override Expression<Func<pntqual, bool>> ToPredicate()
    {
        return x => x.CODNOT_NQ.Equals(Code);
    }
}
