/*
 * Primary key over pdrdcue rows: ToPredicate matches the rows whose IDTDRD_DC equals the inherited
 * Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class DataAccessRightPk : AbstractIdentifierPk<pdrdcue>
{
    public override Expression<Func<pdrdcue, bool>> ToPredicate()
    {
        return x => x.IDTDRD_DC.Equals(Identifier);
    }
}
