/*
 * Primary key whose ToPredicate builds an expression selecting pfratyp rows with CODTFR_TF equal
 * to the inherited Code.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Products;

public class FractionTypePk : AbstractCodePk<pfratyp>
{
    public override Expression<Func<pfratyp, bool>> ToPredicate()
    {
        return (x) => x.CODTFR_TF.Equals(Code);
    }
}
