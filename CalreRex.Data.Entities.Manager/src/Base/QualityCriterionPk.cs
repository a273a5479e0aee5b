/*
 * Key for pcritqu rows: ToPredicate builds an expression tree comparing CODCRQ_CQ with the
 * inherited Code value.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class QualityCriterionPk : AbstractCodePk<pcritqu>
{
    public override Expression<Func<pcritqu, bool>> ToPredicate()
    {
        return x => x.CODCRQ_CQ.Equals(Code);
    }
}
