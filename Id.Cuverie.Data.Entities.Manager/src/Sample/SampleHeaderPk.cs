/*
 * Matches anaeche rows whose NUMECH_AE equals the Identifier inherited from AbstractIdentifierPk,
 * read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleHeaderPk: AbstractIdentifierPk<anaeche>
    {
        public override Expression<Func<anaeche, bool>> ToPredicate()
        {
            return x => x.NUMECH_AE == Identifier;
        }
    }
}
