/*
 * Matches anatyp rows whose CODANA_AT equals the inherited Code, read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleTypePk: AbstractCodePk<anatyp>
    {
        public override Expression<Func<anatyp, bool>> ToPredicate()
        {
            return x => x.CODANA_AT.Equals(Code);
        }
    }
}
