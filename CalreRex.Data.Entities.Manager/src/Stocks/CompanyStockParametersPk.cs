/*
 * Primary key for psocstk whose predicate matches rows by company code, comparing CODSOC_SO with
 * the inherited Code value.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class CompanyStockParametersPk : AbstractCodePk<psocstk>
{
    public override Expression<Func<psocstk, bool>> ToPredicate()
    {
        return (x) => x.CODSOC_SO.Equals(Code);
    }
}
