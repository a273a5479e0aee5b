/*
 * Gathers the codes of a stock command's articles, the duty articles under those lines and its
 * components. It loads them all with their data in one manager call and returns them keyed by
 * article code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using BriroDor.Base;

namespace CalreRex.Info.Business.Stocks
{
    internal static class StockCommandExtensions
    {
        internal static async Task<IDictionary<string, ArticleData>> GetArticleData (this Info.Model.Stocks.Command.StockCommandInfo command, IDalApports dal)
        {
            var articles = command.Articles?.Select (x => x.Article) ?? [];
            // Lines whose DutyArticles is null are skipped, so SelectMany never sees a null
            // collection. A null Articles or Components list contributes an empty sequence.
            var dutyArticles = command.Articles?.Where (c => c.DutyArticles != null).SelectMany (d => d.DutyArticles).Select (f => f.Article) ?? [];
            var componentArticles = command.Components?.Select (x => x.Article) ?? [];
            var all = articles.Union (dutyArticles).Union (componentArticles);

            return (await ManagerFactory.GetManager<IArticleManager> ().GetArticlesWithData (dal.Dal, all)).ToDictionary (a => a.Article.CODART_AR, a => a);
        }
    }
}
