/*
 * Primary key over pmcueta rows: ToPredicate matches the rows whose IDTETA_ME equals the inherited
 * Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class ParcelStatusPk : AbstractIdentifierPk<pmcueta>
{
    public override Expression<Func<pmcueta, bool>> ToPredicate()
    {
        return x => x.IDTETA_ME.Equals(Identifier);
    }
}
