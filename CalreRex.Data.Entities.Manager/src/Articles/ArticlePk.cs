using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Identifiant métier d'un article (PARTICL)
    /// </summary>
    public class ArticlePk : AbstractCodePk<particl>
    {
        /// <inheritdoc />
        public override Expression<Func<particl, bool>> ToPredicate() => x => x.CODART_AR.Equals(Code);
    }
}
