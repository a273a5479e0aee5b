/*
 * Key for pprorec rows: its predicate expression matches CODDEN_DM against the inherited Code
 * value.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products
{
    public class ProductPk : AbstractCodePk<pprorec>
    {
        public override Expression<Func<pprorec, bool>> ToPredicate() =>
            x => x.CODDEN_DM.Equals(Code);
    }
}
