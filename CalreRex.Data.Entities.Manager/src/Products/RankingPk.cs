/*
 * Key for pappell rows: its predicate expression matches CODAPP_AP against the inherited Code
 * value.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products
{
    public class RankingPk : AbstractCodePk<pappell>
    {
        public override Expression<Func<pappell, bool>> ToPredicate() =>
            x => x.CODAPP_AP.Equals(Code);
    }
}
