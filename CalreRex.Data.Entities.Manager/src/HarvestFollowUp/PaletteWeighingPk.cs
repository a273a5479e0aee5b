/*
 * Primary key over pmcupes rows: ToPredicate matches the rows whose IDTPES_PP equals the inherited
 * Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PaletteWeighingPk : AbstractIdentifierPk<pmcupes>
{
    public override Expression<Func<pmcupes, bool>> ToPredicate()
    {
        return x => x.IDTPES_PP.Equals(Identifier);
    }
}
