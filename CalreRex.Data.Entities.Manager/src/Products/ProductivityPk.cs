/*
 * Key for prendte rows: its predicate expression matches CODRDT_RD against the inherited Code
 * value.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products
{
    public class ProductivityPk : AbstractCodePk<prendte>
    {
        public override Expression<Func<prendte, bool>> ToPredicate() =>
            x => x.CODRDT_RD.Equals(Code);
    }
}
