/*
 * Matches ccharge rows whose CODCCH_CS equals the Code inherited from AbstractCodePk, read when
 * the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class SpecificationsPk: AbstractCodePk<ccharge>
    {
        public override Expression<Func<ccharge, bool>> ToPredicate()
        {
            return predicate => predicate.CODCCH_CS.Equals(Code);
        }
    }
}
