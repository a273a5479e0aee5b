/*
 * Primary key over pmcuavc rows: ToPredicate yields an expression matching the rows whose
 * IDTAVC_MA equals the inherited Identifier.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp
{
    public class HarvestAdvancementPk : AbstractIdentifierPk<pmcuavc>
    {
        public override Expression<Func<pmcuavc, bool>> ToPredicate()
        {
            return x => x.IDTAVC_MA.Equals(Identifier);
        }
    }
}
