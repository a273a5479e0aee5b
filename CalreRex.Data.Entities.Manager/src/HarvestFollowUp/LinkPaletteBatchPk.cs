/*
 * Primary key over pmculpa rows: ToPredicate yields an expression matching the rows whose
 * IDTASS_LP equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp
{
    public class LinkPaletteBatchPk : AbstractIdentifierPk<pmculpa>
    {
        public override Expression<Func<pmculpa, bool>> ToPredicate()
        {
            return x => x.IDTASS_LP.Equals(Identifier);
        }
    }
}
