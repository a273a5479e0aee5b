using System;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Identifiant métier d'un stade d'élaboration (PSTDSTK)
    /// </summary>
    public class ArticleStagePk : AbstractCodePk<pstdstk>
    {
        /// <inheritdoc />
        public override Expression<Func<pstdstk, bool>> ToPredicate() => x => x.CODSTD_SD.Equals(Code);
    }
}
