/*
 * Copies a pcstexp export row into a new StockCommandExportInfo: the format code, export timestamp
 * and user, with no conversion. The mapping context is ignored.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandExportDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pcstexp, StockCommandExportInfo>
{
	protected override StockCommandExportInfo DoTransformation(
		pcstexp source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			Format = source.CODFOM_EC,
			ExportTimestamp = source.DATHEU_XX,
			User = source.CODUTI_UT
		};
}
