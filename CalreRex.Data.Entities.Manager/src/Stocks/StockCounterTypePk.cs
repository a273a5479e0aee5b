/*
 * Code key for ptypcsk whose predicate matches rows where CODTYP_CS equals the inherited Code
 * string.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class StockCounterTypePk : AbstractCodePk<ptypcsk>
{
    public override Expression<Func<ptypcsk, bool>> ToPredicate()
    {
        return (x) => x.CODTYP_CS.Equals(Code);
    }
}
