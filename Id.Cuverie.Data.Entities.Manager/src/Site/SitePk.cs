/*
 * Matches site rows whose CODSIT_SE equals the inherited Code, read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Site
{
    public class SitePk: AbstractCodePk<Model.site>
    {
        public override Expression<Func<site, bool>> ToPredicate()
        {
            return x => x.CODSIT_SE.Equals(Code);
        }
    }
}
