/*
 * Filters ingred rows whose CODING_IG equals the inherited Code. The lambda reads Code through
 * this when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product.Ingredients
{
    public class IngredientPk: AbstractCodePk<ingred>
    {
        public override Expression<Func<ingred, bool>> ToPredicate()
        {
            return predicate => predicate.CODING_IG == Code;
        }
    }
}
