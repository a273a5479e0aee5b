/*
 * Matches anaelot rows whose NUMLOT_AL equals the Identifier inherited from AbstractIdentifierPk,
 * read at query time.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleBatchPk: AbstractIdentifierPk<anaelot>
    {
        public override Expression<Func<anaelot, bool>> ToPredicate()
        {
            return x => x.NUMLOT_AL.Equals(Identifier);
        }
    }
}
