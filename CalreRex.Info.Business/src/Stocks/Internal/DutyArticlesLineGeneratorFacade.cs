/*
 * Picks the duty line generator for the requested behavior and runs it on the command, passing the
 * previous command along.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Model.Stocks.Command;

namespace CalreRex.Info.Business.Stocks.Internal
{
	internal static class DutyArticlesLineGeneratorFacade
	{
		/// <summary>
		/// Keep leaves duty lines untouched, and any other unknown value throws; the initializer
		/// ignores previous while the quantity calculator requires it.
		/// </summary>
		internal static async Task GenerateLines(IDalApports dal, StockCommandInfo command, StockCommandInfo previous, DutyArticlesBehavior dutyLinesBehavior)
		{
			IDutyArticleLineGenerator? generator = dutyLinesBehavior switch
			{
				DutyArticlesBehavior.Keep => null,
				DutyArticlesBehavior.InitializeWithAssociatedArticle => new DutyArticleLinesInitializer(dal),
				DutyArticlesBehavior.RecomputeQuantities => new DutyArticleLinesQuantityCalculator(dal),
				_ => throw new InvalidOperationException("Unknown duty articles lines behavior")
			};
			if (generator != null)
			{
				await generator.ComputeLines(command, previous);
			}
		}
	}
}
