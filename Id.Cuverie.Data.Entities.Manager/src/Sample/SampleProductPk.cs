/*
 * Matches anaprod rows whose CODPRO_PR equals the Code inherited from AbstractCodePk, read at
 * query time.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleProductPk: AbstractCodePk<anaprod>
    {
        public override Expression<Func<anaprod, bool>> ToPredicate()
        {
            return x => x.CODPRO_PR.Equals(Code);
        }
    }
}
