/*
 * Primary key over pseqent rows: ToPredicate yields an expression matching the rows whose
 * IDENTI_SE equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class HarvestTeamCompositionHeaderPk : AbstractIdentifierPk<pseqent>
{
    public override Expression<Func<pseqent, bool>> ToPredicate()
    {
        return x => x.IDENTI_SE.Equals(Identifier);
    }
}
