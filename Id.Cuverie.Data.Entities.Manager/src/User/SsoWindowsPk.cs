/*
 * Matches ssowin rows whose CODUTI_UT equals the inherited Code, read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.User
{
    public class SsoWindowsPk: AbstractCodePk<ssowin>
    {
        public override Expression<Func<ssowin, bool>> ToPredicate()
        {
            return x => x.CODUTI_UT.Equals(Code);
        }
    }
}
