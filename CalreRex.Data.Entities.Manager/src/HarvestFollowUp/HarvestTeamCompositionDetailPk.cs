/*
 * Primary key over pseqdet rows: ToPredicate yields an expression matching the rows whose
 * IDTDET_SE equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class HarvestTeamCompositionDetailPk : AbstractIdentifierPk<pseqdet>
{
    public override Expression<Func<pseqdet, bool>> ToPredicate()
    {
        return x => x.IDTDET_SE.Equals(Identifier);
    }
}
