/*
 * Copies a pcstcmp component row into a new StockCommandComponentInfo. QUANTI_SC is converted to
 * decimal with an explicit cast, which throws OverflowException for values decimal cannot hold,
 * such as NaN or infinity.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Tools;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandComponentDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pcstcmp, StockCommandComponentInfo>
{
	protected override StockCommandComponentInfo DoTransformation(
		pcstcmp source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			Identifier = source.IDTCSC_SC,
			LineNumber = source.NUMLIG_SC,
			Article = source.CODART_AR,
			Location = source.CODEMP_EM,
			Year = source.ANNEEV_XX,
			Batch = source.CODLOT_LS,
			Quantity = (decimal)source.QUANTI_SC,
			Label = source.LIBELL_SC
		};
}
