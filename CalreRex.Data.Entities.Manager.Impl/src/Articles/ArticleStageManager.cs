/*
 * Keys stage rows by NUMENR_XX, giving 0 for null. Sorts them by their ORDRES_XX, then their stage
 * code.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Articles
{
    public class ArticleStageManager : AbstractManager<pstdstk, uint>, IArticleStageManager
    {

        public override uint GetKey(pstdstk obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
        /// <summary>
        /// The stage code orders stages that share an ORDRES_XX.
        /// </summary>
        protected override string GetDefaultOrder()
        {
            return "it.ORDRES_XX, it.CODSTD_SD";
        }
    }
}
