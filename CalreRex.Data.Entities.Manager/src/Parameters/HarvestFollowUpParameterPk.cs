/*
 * Key for putimcu rows: ToPredicate returns an expression that matches CODUTI_UT against the
 * inherited Code value.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Parameters
{
    public class HarvestFollowUpParameterPk : AbstractCodePk<putimcu>
    {
        public override Expression<Func<putimcu, bool>> ToPredicate() =>
            x => x.CODUTI_UT!.Equals(Code);
    }
}
