/*
 * Decides, for each kind of stock command line, whether its article is handled in stock, which
 * third party is the harvester, and whether duty articles are expected. The stock checks read the
 * article from the context by the line's article code. They first require the family flag
 * GSTSTK_FA and a stage NATURE_SD other than "DIV". The model type code FCTSTK_TM and the model
 * and company flags then settle the answer. All inputs come from the ValidationContext, so it must
 * already hold the command, model, company parameters and articles.
 */
using CalreRex.Info.Business.Stocks.Validators;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Text;

namespace CalreRex.Info.Business.Stocks;

internal static class ArticleLinesExtensions
{
    public static bool IsManagedInStocks(this StockCommandArticleInfo line, ValidationContext context)
    {
        var article = context.Articles[line.Article];

        if (!article.Family.GSTSTK_FA)
            return false;
        if (article.Stage.NATURE_SD == "DIV")
            return false;

        // Some types are managed in stock outright: "CAI", "CAV", "CVI" and "CFD". The others need
        // both the company QTESTK_SO flag and the model MAJPHY_MS flag. For example, "CDR" with
        // QTESTK_SO true and MAJPHY_MS false gives false. Unlisted codes give false.
        return context.Model.ModelType.FCTSTK_TM switch
        {
            "CDR" => context.CompanyStockParams.QTESTK_SO && context.Model.Model.MAJPHY_MS,
            "CDA" => context.CompanyStockParams.QTESTK_SO && context.Model.Model.MAJPHY_MS,
            "CDV" => context.CompanyStockParams.QTESTK_SO && context.Model.Model.MAJPHY_MS,
            "CAI" => true,
            "CAV" => true,
            "CVI" => true,
            "CFA" => context.CompanyStockParams.QTESTK_SO && context.Model.Model.MAJPHY_MS,
            "CFD" => true,
            _ => false
        };
    }

    public static bool IsManagedInStocks(this StockCommandDutyArticleInfo line, ValidationContext context)
    {
        var article = context.Articles[line.Article];

        if (!article.Family.GSTSTK_FA)
            return false;
        if (article.Stage.NATURE_SD == "DIV")
            return false;
        // Once the article gates pass, a duty line is managed in stock exactly when the model flag
        // MAJDRT_MS is set, whatever the model type.
        if (context.Model.Model.MAJDRT_MS)
            return context.Model.Model.MAJDRT_MS;
        else 
            return false;
    }
    
    public static bool IsManagedInStocks(this StockCommandComponentInfo line, ValidationContext context)
    {
        var article = context.Articles[line.Article];

        if (!article.Family.GSTSTK_FA)
            return false;
        if (article.Stage.NATURE_SD == "DIV")
            return false;
        // Components of a "CFD" model are always managed; otherwise the same two flags as the
        // physical types decide.
        if (context.Model.ModelType.FCTSTK_TM == "CFD")
            return true;
        return context.CompanyStockParams.QTESTK_SO && context.Model.Model.MAJPHY_MS;
    }

    /// <summary>
    /// "CVI" takes the command's annex third and "CAI" its main third. Any other type yields null,
    /// meaning no harvester applies.
    /// </summary>
    public static string? GetHarvester(this StockCommandArticleInfo line, ValidationContext context)
    {
        if (context.Model.ModelType.FCTSTK_TM == "CVI")
            return context.Command.AnnexThird;
        if (context.Model.ModelType.FCTSTK_TM == "CAI")
            return context.Command.Third;
        return null;
    }

	public static string? GetHarvester(this StockCommandDutyArticleInfo line, ValidationContext context)
	{
		// Unlike the article-line version, duty lines fall back to the command's main third for
		// every type other than "CVI", so this never returns null by itself.
		if (context.Model.ModelType.FCTSTK_TM == "CVI")
			return context.Command.AnnexThird;
		return context.Command.Third;
	}
	/// <summary>
	/// Takes the article and model directly rather than a context. "CFA", "CAI", "CVI" and "CFD"
	/// models never expect duty articles. Otherwise the model's MAJDRT_MS, the family's GSTSTK_FA
	/// and the appellation category's GSTEQD_CA must all be true.
	/// </summary>
	public static bool ShouldHaveDutyArticles(this StockCommandArticleInfo articleLine, Data.Entities.Manager.Articles.ArticleData article, Data.Entities.Manager.Stocks.ModelData model)
    {
        if (model.ModelType.FCTSTK_TM.IsOneOf("CFA", "CAI", "CVI", "CFD"))
            return false;

        if (!model.Model.MAJDRT_MS)
            return false;
        if (!article.Family.GSTSTK_FA)
            return false;
        if (!article.AppellationCategory.GSTEQD_CA)
            return false;

        return true;
    }

}
