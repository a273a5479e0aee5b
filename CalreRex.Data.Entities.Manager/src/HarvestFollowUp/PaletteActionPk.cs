/*
 * Primary key over pmcuact rows: ToPredicate matches the rows whose IDTACT_MA equals the inherited
 * Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PaletteActionPk : AbstractIdentifierPk<pmcuact>
{
    public override Expression<Func<pmcuact, bool>> ToPredicate()
    {
        return x => x.IDTACT_MA.Equals(Identifier);
    }
}
