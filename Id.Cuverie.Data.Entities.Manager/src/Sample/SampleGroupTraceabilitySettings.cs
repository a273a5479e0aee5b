/*
 * Matches anatra rows whose CODANA_AG equals the Code inherited from AbstractCodePk, read at query
 * time.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleGroupTraceabilitySettings: AbstractCodePk<anatra>
    {
        public override Expression<Func<anatra, bool>> ToPredicate()
        {
            return x => x.CODANA_AG.Equals(Code);
        }
    }
}
