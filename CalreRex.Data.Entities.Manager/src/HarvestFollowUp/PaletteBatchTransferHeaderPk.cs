/*
 * Primary key over ppaltre rows: ToPredicate yields an expression matching the rows whose
 * IDTTRE_TE equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PaletteBatchTransferHeaderPk : AbstractIdentifierPk<ppaltre>
{
    public override Expression<Func<ppaltre, bool>> ToPredicate()
    {
        return x => x.IDTTRE_TE.Equals(Identifier);
    }
}
