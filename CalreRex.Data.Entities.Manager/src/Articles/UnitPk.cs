/*
 * Identifies a punifac unit row by its code, exposing the inherited Code as a predicate.
 */
using System;
using CalreRex.Data.Entities.Model;
using System.Linq.Expressions;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Identifiant métier de l'unité (PUNIFAC)
    /// </summary>
    public class UnitPk : AbstractCodePk<punifac>
    {
        /// <inheritdoc />
        public override Expression<Func<punifac, bool>> ToPredicate()
        {
            // Equality on CODUNI_UF alone selects the unit.
            return  x => x.CODUNI_UF.Equals(Code);
        }   
    }
}
