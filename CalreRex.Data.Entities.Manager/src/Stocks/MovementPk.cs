/*
 * Identifier key for pmvtdet whose ToPredicate returns an expression selecting rows where
 * IDTDET_MD equals the inherited Identifier.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class MovementPk : AbstractIdentifierPk<pmvtdet>
{
    public override Expression<Func<pmvtdet, bool>> ToPredicate()
    {
        return (x) => x.IDTDET_MD.Equals(Identifier);
    }
}
