/*
 * Matches tiers rows whose CODTIE_TI equals the inherited Code, read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Third
{
    public class ThirdPk: AbstractCodePk<tiers>
    {
        public override Expression<Func<tiers, bool>> ToPredicate()
        {
            return x => x.CODTIE_TI.Equals(Code);
        }
    }
}
