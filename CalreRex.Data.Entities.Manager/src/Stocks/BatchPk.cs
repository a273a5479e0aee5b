/*
 * Primary key for plotstk that builds a filter expression matching rows whose CODLOT_LS equals the
 * inherited Code.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class BatchPk : AbstractCodePk<plotstk>
{
    public override Expression<Func<plotstk, bool>> ToPredicate()
    {
        return (x) => x.CODLOT_LS.Equals(Code);
    }
}
