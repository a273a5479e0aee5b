/*
 * Identifier key for preplps that builds a predicate matching rows whose IDTRLE_RL equals the
 * inherited Identifier value.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class PassTicketPk : AbstractIdentifierPk<preplps>
{
    public override Expression<Func<preplps, bool>> ToPredicate()
    {
        return (x) => x.IDTRLE_RL.Equals(Identifier);
    }
}
