/*
 * Primary key over pequipe rows: ToPredicate matches the rows whose CODEQU_EQ equals the inherited
 * Code.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Data;

public class HarvestTeamPk : AbstractCodePk<pequipe>
{
    public override Expression<Func<pequipe, bool>> ToPredicate()
    {
        return x => x.CODEQU_EQ.Equals(Code);
    }
}
