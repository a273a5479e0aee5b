/*
 * Identifies a pcatapp row by its code, turning the inherited Code into a filter predicate.
 */
using CalreRex.Data.Entities.Model;
using System;
using System.Linq.Expressions;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Identifiant métier d'une catégorie d'appellation (PCATAPP)
    /// </summary>
    public class AppellationCategoryPk : AbstractCodePk<pcatapp>
    {
        /// <inheritdoc />
        public override Expression<Func<pcatapp, bool>> ToPredicate()
        {
            // Matches on CODCAA_CA alone, returned as an expression tree so LINQ queries can
            // compose it.
            return x => x.CODCAA_CA.Equals(Code);
        }   
    }
}
