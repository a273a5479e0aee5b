/*
 * Turns a CommandArticle, which pairs a pcstart row with its pcstdrt duty rows, into a
 * StockCommandArticleInfo. The article fields come from the Article row, with quantity and price
 * cast to decimal. Each duty row goes through a pcstdrt mapper that the constructor obtains once
 * from a MapperFactory.
 */
using System.Collections.Generic;
using static CalreRex.Data.Entities.Manager.Stocks.Command.FullCommandData;
using CalreRex.Info.Model.Stocks.Command;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandArticleDataToInfo
	: IdCommonMapping.AbstractGenericMapper<CommandArticle, StockCommandArticleInfo>
{
	private readonly
		IdCommonMapping.IGenericMapper<
			Data.Entities.Model.pcstdrt,
			StockCommandDutyArticleInfo>
		dutyArticleMapper;

	public CommandArticleDataToInfo()
	{
		var mapperFactory = new IdCommonMapping.MapperFactory();
		dutyArticleMapper =
			mapperFactory
				.GetMapper<
					Data.Entities.Model.pcstdrt,
					StockCommandDutyArticleInfo>();
	}

	/// <summary>
	/// The explicit casts to decimal throw OverflowException for values decimal cannot hold, such
	/// as NaN, infinity or very large doubles.
	/// </summary>
	protected override StockCommandArticleInfo
		DoTransformation(
			CommandArticle source,
			IdCommonMapping.IMappingContext context) =>
		new()
		{
			Identifier = source.Article.IDTCSA_SA,
			LineNumber = source.Article.NUMLIG_SA,
			Article = source.Article.CODART_AR,
			Location = source.Article.CODEMP_EM,
			Year = source.Article.ANNEEV_XX,
			Batch = source.Article.CODLOT_LS,
			Quantity = (decimal)source.Article.QUANTI_SA,
			UnitPrice = (decimal)source.Article.PRIXHT_SA,
			Label = source.Article.LIBELL_SA,
			DutyArticles =
				MapDutyArticles(source)
		};

	private IList<StockCommandDutyArticleInfo>? MapDutyArticles(
		CommandArticle source)
	{
		// Null and empty duty lists both yield null rather than an empty list.
		if (source.DutyArticles == null
			|| source.DutyArticles.Count == 0)
		{
			return null;
		}

		var result =
			new List<StockCommandDutyArticleInfo>();
		// The output keeps the source order, one info per duty row.
		foreach (var dutyArticle in source.DutyArticles)
		{
			result.Add(
				dutyArticleMapper.Transform(dutyArticle));
		}
		return result;
	}
}
