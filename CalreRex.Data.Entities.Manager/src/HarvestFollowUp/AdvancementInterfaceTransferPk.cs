/*
 * Primary key over pavctrf rows: ToPredicate yields an expression matching the rows whose
 * IDTTRF_AT equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class AdvancementInterfaceTransferPk : AbstractIdentifierPk<pavctrf>
{
    public override Expression<Func<pavctrf, bool>> ToPredicate()
    {
        return x => x.IDTTRF_AT.Equals(Identifier);
    }
}
