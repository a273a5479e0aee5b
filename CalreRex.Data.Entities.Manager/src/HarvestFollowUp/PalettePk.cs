/*
 * Primary key over pmcupal rows: ToPredicate matches the rows whose IDTPAL_MP equals the inherited
 * Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PalettePk : AbstractIdentifierPk<pmcupal>
{
    public override Expression<Func<pmcupal, bool>> ToPredicate()
    {
        return x => x.IDTPAL_MP.Equals(Identifier);
    }
}
