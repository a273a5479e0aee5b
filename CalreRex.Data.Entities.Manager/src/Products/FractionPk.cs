/*
 * Primary key that turns its Code into a predicate matching pfracti rows whose CODFRA_FR equals
 * that code.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Model;
using BriroDor.Base;
using BriroDor.Query;
using System;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Products;

public class FractionPk : AbstractCodePk<pfracti>
{
    public override Expression<Func<pfracti, bool>> ToPredicate()
    {
        return (x) => x.CODFRA_FR.Equals(Code);
    }
}
