/*
 * Base for generators that build duty article lines for a stock command. Each subclass implements
 * ComputeLines, optionally given the current command, and uses the protected loaders to fetch the
 * command's article data and its stock model. Both loaders go through the shared injected dal.
 */
using System.Linq;
using BriroDor.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Model.Stocks.Command;

namespace CalreRex.Info.Business.Stocks.Internal;

internal abstract class AbstractDutyArticleLineGenerator: IDutyArticleLineGenerator
{
    protected readonly IDalApports dal;

    public abstract Task ComputeLines(StockCommandInfo command, StockCommandInfo current = null);

    protected AbstractDutyArticleLineGenerator(IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Lines with an empty article code are skipped, and extra codes are appended without removing
    /// repeats. The result is keyed by CODART_AR, and ToDictionary throws if two returned articles
    /// share that code.
    /// </summary>
    protected async Task<IDictionary<string, ArticleData>> LoadArticles(StockCommandInfo command, IEnumerable<string>? otherArticles = null)
    {
        var articleCodes = command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)).Select(a => a.Article);
        if (otherArticles != null)
        {
            articleCodes = articleCodes.Concat(otherArticles);
        }

        var articles = await ManagerFactory.GetManager<IArticleManager>().GetArticlesWithData(dal.Dal, articleCodes);
        return articles.ToDictionary(a => a.Article.CODART_AR, a => a);
    }

    protected async Task<ModelData> LoadModel(StockCommandInfo command)
    {
        var manager = ManagerFactory.GetManager<IStockModelManager>();
        var pk = new StockModelPk { Code = command.Model };
        return await manager.GetByCodeWithInfos(dal.Dal, pk);
    }
}
