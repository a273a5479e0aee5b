/*
 * Fills in duty article lines for a stock command from article associations, replacing the duty
 * lines of each line that qualifies. Associations map each physical article code to a duty article
 * code. The articles of the command and of those duty codes are loaded once. Each qualifying line
 * with an article then gets a single duty line holding its quantity converted to the duty
 * article's unit.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Stocks.Command;
using BriroDor.Base;

using Id.Common.Tools;

namespace CalreRex.Info.Business.Stocks.Internal
{
	internal class DutyArticleLinesInitializer : AbstractDutyArticleLineGenerator
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dal">A data abstraction layer</param>
		public DutyArticleLinesInitializer(IDalApports dal) :
			base(dal)
		{
		}

		/// <inheritdoc/>
		public async override Task ComputeLines(StockCommandInfo command, StockCommandInfo? current = null)
		{
			 // Only associations for article codes present on the command are fetched; the current
			 // command is not read by this generator.
			 var associations = await GetAssociations(command);
			var articles = await LoadArticles(command, associations.Values);
			var model = await LoadModel(command);
			var unitConverter = new UnitConverter(dal);
			foreach (var articleLine in command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)))
			{
				var article = articles[articleLine.Article!];
				// Lines that do not qualify or have no association keep whatever DutyArticles they
				// already had.
				if (articleLine.ShouldHaveDutyArticles(article, model) && associations.TryGetValue(articleLine.Article!, out var dutyArticle))
				{
					var dutyArticleData = articles[dutyArticle];
					var dutyLine = new StockCommandDutyArticleInfo
					{
						Identifier = IdGen.GetId(),
						LineNumber = 1,
						Article = dutyArticle
					};
					// The duty article's own year wins when set, otherwise the source line's year
					// is copied; batch below follows the same rule.
					if (dutyArticleData.HandleYear())
					{
						dutyLine.Year = string.IsNullOrEmpty(dutyArticleData.Article.ANNDRT_AR) ? articleLine.Year : dutyArticleData.Article.ANNDRT_AR;
					}
					if (dutyArticleData.HandleBatch())
					{
						dutyLine.Batch = string.IsNullOrEmpty(dutyArticleData.Article.LOTDRT_AR) ? articleLine.Batch : dutyArticleData.Article.LOTDRT_AR;
					}
					// Quantity must be set on every line with an article; it is converted from the
					// source article's unit to the duty article's unit.
					dutyLine.Quantity = await unitConverter.Convert(articleLine.Quantity!.Value, article.Article.CODUNI_UF, dutyArticleData.Article.CODUNI_UF, true);
					articleLine.DutyArticles = new List<StockCommandDutyArticleInfo>(1) { dutyLine };
				}
			}
		}

		/// <summary>
		/// Keys are physical article codes (ARTPHY_AA), values the duty article codes (ARTDRT_AA)
		/// written on duty lines.
		/// </summary>
		private async Task<IDictionary<string, string>> GetAssociations(StockCommandInfo command)
		{
			var articleCodes = command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)).Select(a => a.Article!);
			return await ManagerFactory.GetManager<IArticleAssociationManager>().GetQuery(dal.Dal)
				.Where(a => articleCodes.Contains(a.ARTPHY_AA))
				.ToDictionaryAsync(a => a.ARTPHY_AA, a => a.ARTDRT_AA);
		}
	}
}
