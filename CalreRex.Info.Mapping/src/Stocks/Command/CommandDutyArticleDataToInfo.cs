/*
 * Copies a pcstdrt duty row into a new StockCommandDutyArticleInfo and casts QUANTI_SD to decimal.
 * CommandArticleDataToInfo asks MapperFactory for a pcstdrt-to-StockCommandDutyArticleInfo mapper
 * and applies it to every duty row.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandDutyArticleDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pcstdrt, StockCommandDutyArticleInfo
	>
{
	protected override StockCommandDutyArticleInfo
		DoTransformation(
			pcstdrt source,
			IdCommonMapping.IMappingContext context) =>
		new()
		{
			Identifier = source.IDTCSD_SD,
			LineNumber = source.NUMLIG_SD,
			Article = source.CODART_AR,
			Batch = source.CODLOT_LS,
			Year = source.ANNEEV_XX,
			Quantity = (decimal)source.QUANTI_SD
		};
}
