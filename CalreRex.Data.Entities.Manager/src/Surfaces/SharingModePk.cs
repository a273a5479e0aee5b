/*
 * Code key for pmexplo that returns a predicate expression selecting rows whose CODMEX_MX equals
 * the inherited Code value.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using BriroDor.Query.Criteria;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Surfaces;

public class SharingModePk : AbstractCodePk<pmexplo>
{
    public override Expression<Func<pmexplo, bool>> ToPredicate()
    {
        return x => x.CODMEX_MX.Equals(Code);
    }
}
