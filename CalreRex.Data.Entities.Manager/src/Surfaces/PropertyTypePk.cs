/*
 * Code key for pfairev whose ToPredicate yields an expression matching rows where CODFVA_FV equals
 * the inherited Code.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Surfaces;

public class PropertyTypePk : AbstractCodePk<pfairev>
{
    public override Expression<Func<pfairev, bool>> ToPredicate()
    {
        return (x) => x.CODFVA_FV.Equals(Code);
    }
}
