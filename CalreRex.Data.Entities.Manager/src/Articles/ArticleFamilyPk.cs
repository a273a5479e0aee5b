using CalreRex.Data.Entities.Model;
using System;
using System.Linq.Expressions;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Identifiant métier d'une famille d'article (PFAMART)
    /// </summary>
    public class ArticleFamilyPk : AbstractCodePk<pfamart>
    {
        /// <inheritdoc />
        public override Expression<Func<pfamart, bool>> ToPredicate()
        {
            // Kept as an expression tree so the filter on the family code column can be translated
            // by the data layer rather than evaluated in memory.
            return x => x.CODFAR_FA.Equals(Code);
        }   
    }
}
