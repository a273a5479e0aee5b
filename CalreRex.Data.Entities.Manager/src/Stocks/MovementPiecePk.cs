/*
 * Identifier key for pmvtent whose ToPredicate returns an expression selecting rows where
 * IDTMVT_ME equals the inherited Identifier.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class MovementPiecePk : AbstractIdentifierPk<pmvtent>
{
    public override Expression<Func<pmvtent, bool>> ToPredicate()
    {
        return (x) => x.IDTMVT_ME.Equals(Identifier);
    }
}
