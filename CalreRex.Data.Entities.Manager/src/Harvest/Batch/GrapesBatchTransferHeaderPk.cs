/*
 * Primary key over ptslote rows: ToPredicate yields an expression matching the rows whose
 * IDTTRS_TE equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

public class GrapesBatchTransferHeaderPk : AbstractIdentifierPk<ptslote>
{
    public override Expression<Func<ptslote, bool>> ToPredicate()
    {
        return x => x.IDTTRS_TE.Equals(Identifier);
    }
}
