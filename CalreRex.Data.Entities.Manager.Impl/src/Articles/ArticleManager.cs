/*
 * Loads articles by code together with their family, unit, optional stage and optional appellation
 * category, as ArticleData objects. It also fixes how article rows are keyed and sorted. The query
 * starts from GetQuery and chains joins against the other managers, keyed on the article's
 * foreign-code columns. The code filter is applied last.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Articles
{
    public class ArticleManager : AbstractManager<particl, uint>, IArticleManager
    {
        public async Task<IList<ArticleData>> GetArticlesWithData(ILanteNiaDal dal, IEnumerable<string> articles)
        {
            // Contains against the given codes becomes the filter, so repeated codes add no rows
            // and an empty sequence yields an empty list. Stage and Category come through
            // LeftJoin, unlike Family and Unit.
            return await GetQuery(dal)
                .Join(new ArticleFamilyManager(), a => a.CODFAR_FA, f => f.CODFAR_FA,
                    (a, f) => new { Article = a, Family = f })
                .Join(new UnitManager(), a => a.Article.CODUNI_UF, u => u.CODUNI_UF,
                    (a, u) => new { a.Article, a.Family, Unit = u })
                .LeftJoin(new ArticleStageManager(), a => a.Article.CODSTD_SD, s => s.CODSTD_SD,
                    (a, s) => new { a.Article, a.Family, a.Unit, Stage = s })
                .LeftJoin(new AppellationCategoryManager(), a => a.Article.CODCAA_CA, c => c.CODCAA_CA,
                    (a, c) => new { a.Article, a.Family, a.Unit, a.Stage, Category = c })
                .Where(a => articles.Contains(a.Article.CODART_AR))
                .Select(a => new ArticleData(a.Article, a.Unit, a.Family, a.Stage, a.Category))
                .ToListAsync();
        }

        /// <summary>
        /// A null article gives key 0.
        /// </summary>
        public override uint GetKey(particl obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// Sorts by ORDRES_XX first; the article code breaks ties.
        /// </summary>
        protected override string GetDefaultOrder()
        {
            return "it.ORDRES_XX, it.CODART_AR";
        }
    }
}
