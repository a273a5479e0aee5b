/*
 * Key for pfampro rows: its predicate compares CODFAM_FD with the inherited Code, as an expression
 * a query provider can translate.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Products
{
    public class ProductFamilyPk : AbstractCodePk<pfampro>
    {
        public override Expression<Func<pfampro, bool>> ToPredicate() =>
            x => x.CODFAM_FD.Equals(Code);
    }
}
