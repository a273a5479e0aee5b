/*
 * Key for bssowin records whose ToPredicate matches rows where CODUTI_UT equals the inherited
 * Code.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Base.Manager
{
    public class SsoWindowsPk : AbstractCodePk<bssowin>
    {
        public override Expression<Func<bssowin, bool>> ToPredicate()
        {
            // Matches on the same CODUTI_UT column name that UserPk uses for butilis.
            return bssowin => bssowin.CODUTI_UT.Equals(Code);
        }
    }
}
