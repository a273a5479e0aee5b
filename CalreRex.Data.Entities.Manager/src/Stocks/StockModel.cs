/*
 * Declares two code keys that each compare a column against the inherited Code: one matches
 * pmodstk rows on CODMOD_MS, and the other matches ptypmos rows on CODTYP_TM.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class StockModelPk : AbstractCodePk<pmodstk>
{
    public override Expression<Func<pmodstk, bool>> ToPredicate()
    {
        return (x) => x.CODMOD_MS.Equals(Code);
    }
}

public class StockModelTypePk : AbstractCodePk<ptypmos>
{
    public override Expression<Func<ptypmos, bool>> ToPredicate()
    {
        return x => x.CODTYP_TM.Equals(Code);
    }
}
