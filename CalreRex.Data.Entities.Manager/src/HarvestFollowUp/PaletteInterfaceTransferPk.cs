/*
 * Primary key over pmcutrf rows: ToPredicate yields an expression matching the rows whose
 * IDTPAL_MP equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PaletteInterfaceTransferPk : AbstractIdentifierPk<pmcutrf>
{
    public override Expression<Func<pmcutrf, bool>> ToPredicate()
    {
        return x => x.IDTPAL_MP.Equals(Identifier);
    }
}
