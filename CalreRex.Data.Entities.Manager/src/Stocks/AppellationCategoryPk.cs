/*
 * Primary key for pcatapp whose ToPredicate returns an expression matching rows where CODCAA_CA
 * equals the inherited Code value.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class AppellationCategoryPk : AbstractCodePk<pcatapp>
{
    public override Expression<Func<pcatapp, bool>> ToPredicate()
    {
        return (x) => x.CODCAA_CA.Equals(Code);
    }
}
