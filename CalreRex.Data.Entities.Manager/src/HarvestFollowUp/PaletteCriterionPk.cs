/*
 * Primary key over pmcucrq rows: ToPredicate yields an expression matching the rows whose
 * IDTMCQ_MC equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp
{
    public class PaletteCriterionPk : AbstractIdentifierPk<pmcucrq>
    {
        public override Expression<Func<pmcucrq, bool>> ToPredicate()
        {
            return x => x.IDTMCQ_MC.Equals(Identifier);
        }
    }
}
