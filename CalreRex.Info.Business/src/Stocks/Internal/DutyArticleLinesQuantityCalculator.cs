/*
 * Rescales the duty article lines of an edited stock command from those of the existing command.
 * Each new line with an article is matched to a previous line by article, year, batch and
 * location. When a match is found, its duty lines are cloned and scaled so their total, in the
 * reference article's unit, equals the new quantity, and any rounding gap is then pushed onto one
 * duty line. New lines without a match are left as they are.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Stocks.Command;

namespace CalreRex.Info.Business.Stocks.Internal
{
	internal class DutyArticleLinesQuantityCalculator : AbstractDutyArticleLineGenerator
	{
		/// <summary>
		/// One converter serves both proration and summing for the lifetime of the calculator.
		/// </summary>
		private readonly UnitConverter unitConverter;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dal">A data abstraction layer</param>
		public DutyArticleLinesQuantityCalculator(IDalApports dal) :
			base(dal)
		{
			unitConverter = new(dal);
		}

		/// <inheritdoc/>
		public async override Task ComputeLines(StockCommandInfo command, StockCommandInfo? current = null)
		{
			// Without the existing command there are no duty lines to scale from.
			if (current == null)
			{
				throw new InvalidOperationException("This calculatin needs an existing command");
			}

			// Duty codes are taken from the existing command, since the new duty lines are cloned
			// from those.
			var dutyArticleCodes = current.Articles.Where(a => !string.IsNullOrEmpty(a.Article) && a.DutyArticles != null)
				.SelectMany(a => a.DutyArticles!)
				.Select(d => d.Article!);
			var articles = await LoadArticles(command, dutyArticleCodes);

			foreach (var articleLine in command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)))
			{
				var previousArticleLine = SearchPreviousLine(articleLine, current);
				if (previousArticleLine != null)
				{
					await ProrateQuantities(articleLine, previousArticleLine, articles);
				}
			}
		}

		private async Task ProrateQuantities(StockCommandArticleInfo articleLine, StockCommandArticleInfo previousLine, IDictionary<string, ArticleData> articles)
		{
			var referenceQuantity = articleLine.Quantity!.Value;
			var previousReferenceQuantity = previousLine.Quantity!.Value;
			// Same quantity, or no previous duty lines: the previous duty lines are reused as is,
			// sharing the same list.
			if (referenceQuantity == previousReferenceQuantity || previousLine.DutyArticles == null)
			{
				// Leave it this way
				articleLine.DutyArticles = previousLine.DutyArticles;
			}
			else
			{
				var referenceArticle = articles[articleLine.Article!];
				var previousDutyQuantity = await ComputeDutyQuantityAsync(previousLine, articles, referenceArticle);
				// The ratio is taken against the previous duty total, not the previous line
				// quantity, so the scaled total targets the new quantity: new quantity 12 with a
				// previous duty total of 10 gives 1.2, and a duty line of 5 becomes 6. A previous
				// duty total of zero makes this decimal division throw DivideByZeroException.
				var ratio = referenceQuantity / previousDutyQuantity;

				articleLine.DutyArticles = new List<StockCommandDutyArticleInfo>();
				foreach (var dutyLine in previousLine.DutyArticles!)
				{
					var duraticle = articles[dutyLine.Article!];
					var decimalPlaces = await unitConverter.GetDecimalPlacesAsync(duraticle.Unit.CODUNI_UF);

					var dutyArticle = (dutyLine.Clone() as StockCommandDutyArticleInfo)!;
					// Clones keep the previous duty line's other fields; each quantity is rounded
					// to the decimal places of its own unit.
					dutyArticle.Quantity = Math.Round(dutyLine.Quantity * ratio, decimalPlaces);

					articleLine.DutyArticles.Add(dutyArticle);
				}

				// Ratio can be approximative and the sum of duty quantities can be far from the reference quantity. Make a verification.
				var dutyArticlesQuantity = await ComputeDutyQuantityAsync(articleLine, articles, referenceArticle);
				// For example, a reference quantity of 10 split over three duty lines of 3.33 sums
				// to 9.99; the 0.01 gap, converted to that line's unit, goes onto the largest duty
				// line, the first one among equal quantities.
				if (dutyArticlesQuantity != referenceQuantity)
				{
					// Apply on the duty line that has the biggest quantity
					var diff = referenceQuantity - dutyArticlesQuantity;
					var bigDutyLine = articleLine.DutyArticles.OrderByDescending(d => d.Quantity).First();
					var duraticle = articles[bigDutyLine.Article!];
					bigDutyLine.Quantity += await unitConverter.Convert(diff, referenceArticle.Unit.CODUNI_UF, duraticle.Unit.CODUNI_UF, true);
				}
			
				// Verify again
				dutyArticlesQuantity = await ComputeDutyQuantityAsync(articleLine, articles, referenceArticle);
				// The conversion above can still leave a gap, so the raw difference is added to
				// the largest duty line already in the reference unit, which needs no conversion;
				// if no duty line shares that unit, the adjustment throws.
				if (dutyArticlesQuantity != referenceQuantity)
				{
					// Apply on the biggest duty line that has the reference unit
					var diff = referenceQuantity - dutyArticlesQuantity;
					var unitArticleDutyLine = articleLine.DutyArticles.Where(d => articles[d.Article!].Unit.CODUNI_UF == referenceArticle.Unit.CODUNI_UF).OrderByDescending(d => d.Quantity).FirstOrDefault();
					if (unitArticleDutyLine == null)
					{
						throw new InvalidOperationException("Cannot adjust quantity on duty lines");
					}
					unitArticleDutyLine.Quantity += diff;
				}
			}
		}

		/// <summary>
		/// Sums the line's duty quantities after converting each one into the reference article's
		/// unit; it is also called on the new line despite the parameter name, and DutyArticles
		/// must be non-null.
		/// </summary>
		private async Task<decimal> ComputeDutyQuantityAsync(StockCommandArticleInfo previousLine, IDictionary<string, ArticleData> articles, ArticleData referenceArticle)
		{
			decimal quantity = 0.0m;
			foreach (var dutyLine in previousLine.DutyArticles!)
			{
				var duraticle = articles[dutyLine.Article!];
				quantity += await unitConverter.Convert(dutyLine.Quantity, duraticle.Unit.CODUNI_UF, referenceArticle.Unit.CODUNI_UF, true);
			}
			return quantity;
		}

		/// <summary>
		/// Returns the first matching line, or null when the existing command has no article list.
		/// </summary>
		private StockCommandArticleInfo? SearchPreviousLine(StockCommandArticleInfo articleLine, StockCommandInfo current)
		{
			// NULL is considered as equivalent to empty
			return current.Articles == null ? null : current.Articles.FirstOrDefault(l => IsEquivalent(l.Article, articleLine.Article) && IsEquivalent(l.Year, articleLine.Year) && IsEquivalent(l.Batch, articleLine.Batch) && IsEquivalent(l.Location, articleLine.Location));
		}

		/// <summary>
		/// Non-empty values are compared with ordinal, case-sensitive string equality.
		/// </summary>
		private static bool IsEquivalent(string? value, string? other)
		{
			// NULL is considered as equivalent to empty
			if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(other))
			{
				return true;
			}

			return string.Equals(value, other);
		}
	}
}
