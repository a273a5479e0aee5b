/*
 * Matches lieu rows whose CODLIE_LI equals the inherited Code, read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Site
{
    public class LocationPk : AbstractCodePk<lieu>
    {
        public override Expression<Func<lieu, bool>> ToPredicate()
        {
            return x => x.CODLIE_LI.Equals(Code);
        }
    }
}
