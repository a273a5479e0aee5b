/*
 * Primary key for pdemtir that is keyed by an identifier rather than a code, with a predicate
 * matching IDTDEM_DE against Identifier.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks.Bottling;

public class BottlingRequestPk : AbstractIdentifierPk<pdemtir>
{
    public override Expression<Func<pdemtir, bool>> ToPredicate()
    {
        return x => x.IDTDEM_DE.Equals(Identifier);
    }
}
