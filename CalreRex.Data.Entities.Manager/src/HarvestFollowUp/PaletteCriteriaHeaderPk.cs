/*
 * Primary key over pmcuecq rows: ToPredicate yields an expression matching the rows whose
 * IDTMCE_ME equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp
{
    public class PaletteCriteriaHeaderPk : AbstractIdentifierPk<pmcuecq>
    {
        public override Expression<Func<pmcuecq, bool>> ToPredicate()
        {
            return x => x.IDTMCE_ME.Equals(Identifier);
        }
    }
}
