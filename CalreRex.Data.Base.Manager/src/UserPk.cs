/*
 * Key for butilis records that turns the inherited Code into an equality match on CODUTI_UT.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Base.Manager
{
    public class UserPk : AbstractCodePk<butilis>
    {
        public override Expression<Func<butilis, bool>> ToPredicate()
        {
            // Uses the same column name as SsoWindowsPk does for bssowin.
            return butilis => butilis.CODUTI_UT.Equals(Code);
        }
    }
}
