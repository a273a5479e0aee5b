/*
 * Pairs a papient record with its papihdr header rows, and gives papient a code key whose
 * predicate matches CODAPI_AP against Code.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using BriroDor.Query.Criteria;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Tools;

public class ApiDefinition
{
    public papient Api { get; set; }
    public IList<papihdr> Headers { get; set; }
}

public class ExternalApiPk : AbstractCodePk<papient>
{
    public override Expression<Func<papient, bool>> ToPredicate()
    {
        return (x) => x.CODAPI_AP.Equals(Code);
    }
}
