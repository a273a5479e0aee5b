/*
 * Declares an identifier key for pcstent, whose predicate compares IDTCSE_SE to Identifier, and a
 * plain filter carrying lists of identifiers, companies, models and thirds.
 */
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using Id.Common.Extensions;
using Id.Common.Model;
using BriroDor.Query.Criteria;
using BriroDor.Query.Criteria.Complex;
using BriroDor.Query.Criteria.Simple;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Stocks.Command;

public class CommandHeaderPk : AbstractIdentifierPk<pcstent>
{
    public override Expression<Func<pcstent, bool>> ToPredicate()
    {
        return x => x.IDTCSE_SE == Identifier;
    }
}

/// <summary>
/// Each list defaults to null because none of them has an initializer.
/// </summary>
public class CommandFilter
{
    public IEnumerable<string> Identifiers { get; set; }
    public IEnumerable<string> Companies { get; set; }
    public IEnumerable<string> Models { get; set; }
    public IEnumerable<string> Thirds { get; set; }
}
